/*
 * Each time it is enabled, shows the localized string at index level; instance refers to the last
 * one awakened.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Collections.Generic;

public class LabelTextLevel : MonoBehaviour {
	public static LabelTextLevel instance;
	public List<LocalizedString> strings;
	public int level;
	void Awake(){
		instance = this;
	}
	void OnEnable ()
	{
		GetComponent<Text> ().text = strings [level];		
	}
}
