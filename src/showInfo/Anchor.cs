namespace showInfo
{
    // Indexes FollowObj.offsetsDirect.
    public enum Anchor { left, right, up, down }
}
