/*
 * Holds statistics results: daily and weekly integer lists, a play count and a rate.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatisResultData
{
	public List<int> dayAverageArray = new List<int>();
	public List<int> weekAverageArray = new List<int>();
	public int playCount;
	public float playRate;
}
