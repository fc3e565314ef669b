/*
 * Groups report-side play statistics: an EpisodePlayData array, a dictionary of EpisodePlayData
 * arrays keyed by string, and aggregates for total progress, average learning time and counts, a
 * total intell experience and nine indexed intell experience values. The aggregates have private
 * setters, so only this class can assign them.
 */
using System.Collections.Generic;
using Dbg;

public class EpisodePlayHistoryManager {	

	public EpisodePlayData[] reportEpDataBundle = null;

	private Dictionary<string, EpisodePlayData[]> dictionaryPlayHistory = new Dictionary<string, EpisodePlayData[]>();

	public EpisodePlayHistoryManager() {
	
	}


	public float TotalProgress {
		get; private set;
	}


	public int AverageLearningTime {
		get; private set;
	}

	public int AverageLearningCount {
		get; private set;
	}

	public int AverageSentenceCount {
		get; private set;
	}


	public int Exp_intell_Total {
		get; private set;
	}

	public int Exp_intell_0 {
		get; private set;
	}

	public int Exp_intell_1 {
		get; private set;
	}

	public int Exp_intell_2 {
		get; private set;
	}

	public int Exp_intell_3 {
		get; private set;
	}

	public int Exp_intell_4 {
		get; private set;
	}

	public int Exp_intell_5 {
		get; private set;
	}

	public int Exp_intell_6 {
		get; private set;
	}

	public int Exp_intell_7 {
		get; private set;
	}

	public int Exp_intell_8 {
		get; private set;
	}

	public void SetData() {

	}
	
}
