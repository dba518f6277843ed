using System.Collections.Generic;

/// <summary>One level's quests and the energy a play costs.</summary>
public class QuestList
{
    public int energy;
    public List<Quest> listQuest;

    public class Quest
    {
        public string name;
        /// <summary>What the quest asks, as QuestController.SaveQuest checks it ("with HP", "with enemy" ...).</summary>
        public string detail;
        public int require;
        public string rewardInfo;
        public int reward;
        public float index;
    }
}
