/// <summary>A time-limited offer shown when a level triggers it: its text and how long it lasts (seconds).</summary>
public abstract class LevelOffer : DailyOffer
{
    public string infoPackage;
    public float time;
}
