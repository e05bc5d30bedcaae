/*
 * Hands the codex and boss tracker lists to their game-scene windows, ignoring them when no game
 * is running.
 */
using Client.Scenes;
using S = Library.Network.ServerPackets;

namespace Client.Envir
{
    public partial class CConnection
    {
        public void Process(S.CodexList p)
        {
            GameScene.Game?.CodexBox.SetEntries(p.Entries, p.CompletedCount, p.TotalCount, p.TotalBonusText);
        }

        public void Process(S.BossTrackerList p)
        {
            GameScene.Game?.BossTrackerBox.SetEntries(p.Entries);
        }
    }
}
