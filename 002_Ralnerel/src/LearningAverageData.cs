/*
 * Report data with a text value and two float rates; strValue starts empty.
 */
using UnityEngine;

public class LearningAverageData: ReportBaseData {

    public string strValue = string.Empty;
    public float progressRate;
    public float subProgressRate;
}
