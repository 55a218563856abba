namespace UIButton
{
    public enum TypeEvent { down, up, upOver, upOverStay, exit }

    /// <summary>
    /// ButtonEventSystem sends every pointer event to each IButtonEvent on the collider it hits.
    /// </summary>
    public interface IButtonEvent
    {
        void OnEvent(TypeEvent typeEvent);
    }
}
