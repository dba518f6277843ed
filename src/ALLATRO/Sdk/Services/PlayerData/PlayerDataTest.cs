namespace ALLATRO.Sdk.Services.PlayerData
{
    /// <summary>
    /// A short view of the player data, read from the same JSON as the game's PlayerData: what the
    /// conflict log prints for the local and the cloud copy.
    /// </summary>
    public class PlayerDataTest
    {
        public int levelCompleted;
        public int highScore;
        public int gold;
        public int crystal;
        public int energy;
    }
}
