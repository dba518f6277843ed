/// <summary>
/// An in-game whole number that the callers read through Value, a cast or a comparison, also with
/// the enums that name planes, levels and the online mode.
/// </summary>
public class IntValue
{
	public int Value;

	public IntValue(int value)
	{
		Value = value;
	}

	public static implicit operator int(IntValue v)
	{
		return v.Value;
	}

	public static bool operator ==(IntValue a, int b) { return a.Value == b; }
	public static bool operator !=(IntValue a, int b) { return a.Value != b; }
	public static bool operator ==(IntValue a, PLANE b) { return a.Value == (int)b; }
	public static bool operator !=(IntValue a, PLANE b) { return a.Value != (int)b; }
	public static bool operator ==(IntValue a, LEVEL_TYPE b) { return a.Value == (int)b; }
	public static bool operator !=(IntValue a, LEVEL_TYPE b) { return a.Value != (int)b; }
	public static bool operator ==(IntValue a, IS_PLAY_ONLINE b) { return a.Value == (int)b; }
	public static bool operator !=(IntValue a, IS_PLAY_ONLINE b) { return a.Value != (int)b; }

	public override bool Equals(object obj)
	{
		return obj is IntValue other && other.Value == Value;
	}

	public override int GetHashCode()
	{
		return Value;
	}

	public override string ToString()
	{
		return Value.ToString();
	}
}
