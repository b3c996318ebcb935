/*
 * Keeps season state: the level, the current track index and a ranking of (player ID, points)
 * pairs, persisted with ES2 under two keys. save writes the level and track as one
 * semicolon-separated string and the ranking as a dictionary; load reads both back. rebuildRanking
 * sorts by points, highest first.
 */
using System.Collections.Generic;

public class sSeason
{
	public PlayerProfil.eLevel Level{ get; set;}
	public int CurrentTrack{get;set;}
	public List<KeyValuePair<int, int>> Ranking{get;set;}

	public void rebuildRanking()
	{
		Ranking.Sort (sortList);
	}
	
	/// <summary>
	/// Compares b to a so higher points come first; List.Sort is not stable, so tied players may
	/// swap order.
	/// </summary>
	private static int sortList(KeyValuePair<int,int> a, KeyValuePair<int,int>b)
	{
		return b.Value.CompareTo (a.Value);
	}
	
	public void save()
	{
		Dictionary<int, int> saveRanking = new Dictionary<int, int> ();
		ES2.Save (((int)Level).ToString () + ";" + CurrentTrack.ToString (), "ssninfo");
		
		for (int i = 0; i < Ranking.Count; ++i) {
			// Dictionary.Add throws on a duplicate key, so player IDs must be unique.
			saveRanking.Add(Ranking[i].Key, Ranking[i].Value);
		}

		ES2.Save (saveRanking, "ssnrkg");
	}
	
	public void load()
	{
		Dictionary<int, int> saveRanking = ES2.LoadDictionary<int, int> ("ssnrkg");
		string saveCategory = ES2.Load<string> ("ssninfo");

		char[] sep = { ';' };
		string[] categories = saveCategory.Split (sep);
		
		Ranking = new List<KeyValuePair<int, int>> ();

		// After a load, the order follows dictionary enumeration, so rebuildRanking must run
		// before positions are read.
		foreach (KeyValuePair<int, int> kvp in saveRanking) {
			Ranking.Add (kvp);
		}

		Level = (PlayerProfil.eLevel)int.Parse (categories[0]);
		CurrentTrack = int.Parse (categories[1]);
	}

	/// <summary>
	/// Updates only the first entry with the ID; an unknown ID is ignored.
	/// </summary>
	public void addPoints(int playerID, int points)
	{
		for (int i = 0; i < Ranking.Count; ++i) {
			if(Ranking[i].Key == playerID)
			{
				Ranking[i] = new KeyValuePair<int, int>(playerID, Ranking[i].Value + points);
				break;
			}
		}
	}

	public void removePoints(int player, int points)
	{
		for (int i = 0; i < Ranking.Count; ++i) {
			if(Ranking[i].Key == player)
			{
				Ranking[i] = new KeyValuePair<int, int>(player, Ranking[i].Value - points);
				break;
			}
		}
	}
	
	public void initRanking(string[] players)
	{
		Ranking = new List<KeyValuePair<int, int>> ();
		for(int i = 0; i < players.Length; ++i)
		{
			Ranking.Add(new KeyValuePair<int, int>(i, 0));
		}
		// The player is appended with the fixed ID 19, so IDs stay distinct only with at most 19
		// opponents.
		Ranking.Add (new KeyValuePair<int, int> (19, 0));
	}

	/// <summary>
	/// Returns the 1-based position of ID 19 after sorting, or 0 if it is absent.
	/// </summary>
	public int getPlayerPosition()
	{
		int position = 1;
		rebuildRanking ();
		foreach (KeyValuePair<int, int> kvp in Ranking)
		{
			if(kvp.Key == 19)
			{
				return position;
			}
			++ position;
		}
		return 0;
	}
	
	public List<KeyValuePair<int,int> > getRankingSorted()
	{
		rebuildRanking ();
		return Ranking;
	}
}
