// Stand-in for SpynDoctor, an online high-score library that no package serves. The score list
// does the real work (entries kept in order of score, capped); the online sync is a network
// service and its stand-in sends nothing.
using System.Collections.Generic;
using System.IO;

namespace SpynDoctor
{
    public class TopScoreEntry
    {
        public TopScoreEntry(string gamertag, int score)
        {
            Gamertag = gamertag;
            Score = score;
        }

        public string Gamertag { get; }
        public int Score { get; }
    }

    /// <summary>
    /// Sends nothing: there is no score server here.
    /// </summary>
    public class OnlineDataSyncManager
    {
    }

    /// <summary>
    /// Lists of entries, each kept in order of score (highest first) and capped.
    /// </summary>
    public class TopScoreListContainer
    {
        private readonly List<List<TopScoreEntry>> lists = new List<List<TopScoreEntry>>();
        private readonly int maxEntries;

        public TopScoreListContainer(int numLists, int maxEntries)
        {
            this.maxEntries = maxEntries;
            for (int i = 0; i < numLists; i++)
                lists.Add(new List<TopScoreEntry>());
        }

        public void addEntry(int listIndex, TopScoreEntry entry, OnlineDataSyncManager syncManager)
        {
            List<TopScoreEntry> list = lists[listIndex];
            int position = list.FindIndex(e => e.Score < entry.Score);
            list.Insert(position < 0 ? list.Count : position, entry);
            if (list.Count > maxEntries)
                list.RemoveRange(maxEntries, list.Count - maxEntries);
        }

        public IList<TopScoreEntry> getList(int listIndex)
        {
            return lists[listIndex].AsReadOnly();
        }

        public void write(BinaryWriter writer)
        {
            writer.Write(lists.Count);
            foreach (List<TopScoreEntry> list in lists)
            {
                writer.Write(list.Count);
                foreach (TopScoreEntry entry in list)
                {
                    writer.Write(entry.Gamertag);
                    writer.Write(entry.Score);
                }
            }
        }

        public void read(BinaryReader reader)
        {
            int numLists = reader.ReadInt32();
            for (int i = 0; i < numLists && i < lists.Count; i++)
            {
                lists[i].Clear();
                int count = reader.ReadInt32();
                for (int j = 0; j < count; j++)
                    addEntry(i, new TopScoreEntry(reader.ReadString(), reader.ReadInt32()), null);
            }
        }
    }
}
