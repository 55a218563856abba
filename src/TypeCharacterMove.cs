// Indexes NextWave_Display's sprites.
public enum TypeCharacterMove { walk, fly }
