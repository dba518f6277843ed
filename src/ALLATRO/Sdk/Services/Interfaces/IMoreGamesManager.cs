using System;

namespace ALLATRO.Sdk.Services.Interfaces
{
    /// <summary>
    /// The "more games" panel service: its listeners, loading the list, showing the panel and the
    /// back key.
    /// </summary>
    public interface IMoreGamesManager
    {
        void RegisterListener(Action onLoaded, Action<int, string> onFailedToLoad, Action onOpened, Action onClosed, Action onLeavingApplication, Action<int> onGetReward);

        void LoadMoreGames(int offset = 0, int limit = 0, bool isGetNew = false);

        bool ShowMoreGames();

        /// <summary>Closes the panel if it is showing; true when the back press was used for that.</summary>
        bool OnBack();
    }
}
