using System.Collections.Generic;

/// <summary>One plane's upgrade table: a row a level, and its description.</summary>
public class PlaneInfo
{
    public List<Level> upgrade;
    public string des;

    public class Level
    {
        public int attack;
        public int defend;
        public int energy;
    }
}
