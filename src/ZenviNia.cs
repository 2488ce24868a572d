/*
 * Asset holding arrays of level times and level objective texts.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="GameOverData",menuName = "CymeVoData")]
public class ZenviNia : ScriptableObject
{
    public static ZenviNia instance; 
	public int[] levelTimes;
	public string[] levelObjectives;
}
