/*
 * Keeps per-player counters and one-time achievement flags in static fields that are persisted
 * through PlayerPrefs. Load reads every stored counter and flag with a default of 0, Save writes
 * them back and flushes, and Delete removes the keys. Each Report method sends its achievement
 * through ReportAchievement once the matching counter equals its threshold and the flag is still
 * 0. It then sets the flag to 1, so that after a Save the achievement does not fire again.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public static class Stats
{
	public static  int	blockTouchCount;
	public static  int	houseCount;
	public static  int	antennaCount;
	public static  int	flyingCount;
	public static  int	halfpipeCount;
	/// <summary>
	/// ghostCount has no PlayerPrefs key in Load, Save or Delete, so it starts at 0 each run.
	/// </summary>
	public static  int	ghostCount;

	/// <summary>
	/// Achievement flags hold 0 while pending and 1 once their report method has fired.
	/// </summary>
	public static  int	ach25House;
	public static  int	ach50House;
	public static  int	ach25Ghost;
	public static  int	ach50Ghost;

	public static  int	ach25Antenna;
	public static  int	ach100Antenna;

	public static  int	ach25Flying;
	public static  int	ach50Flying;

	public static  int	ach25Halfpipe;
	public static  int	ach100Halfpipe;

	/// <summary>
	/// Starts as true, so ReportAchievement returns at once unless this is changed at runtime.
	/// </summary>
	public static bool 	disableAchivements = true;

	public static void Load(){

		blockTouchCount = PlayerPrefs.GetInt ("BlockTouchCount", 0);
		houseCount = PlayerPrefs.GetInt ("HouseCount", 0);
		antennaCount = PlayerPrefs.GetInt ("AntennaCount", 0);
		flyingCount = PlayerPrefs.GetInt ("FlyingCount", 0);
		halfpipeCount = PlayerPrefs.GetInt ("HalfpipeCount", 0);

		ach25House = PlayerPrefs.GetInt ("Ach25House", 0);
		ach50House = PlayerPrefs.GetInt ("Ach50House", 0);
		ach25Ghost = PlayerPrefs.GetInt ("Ach25Ghost", 0);
		ach50Ghost = PlayerPrefs.GetInt ("Ach50Ghost", 0);

		ach25Antenna = PlayerPrefs.GetInt ("Ach25Antenna", 0);
		ach100Antenna = PlayerPrefs.GetInt ("Ach100Antenna", 0);

		ach25Flying = PlayerPrefs.GetInt ("Ach25Flying", 0);
		ach50Flying = PlayerPrefs.GetInt ("Ach50Flying", 0);

		ach25Halfpipe = PlayerPrefs.GetInt ("Ach25Halfpipe", 0);
		ach100Halfpipe = PlayerPrefs.GetInt ("Ach100Halfpipe", 0);

	}

	public static void Save(){
		PlayerPrefs.SetInt ("BlockTouchCount", blockTouchCount);
		PlayerPrefs.SetInt ("HouseCount", houseCount);
		PlayerPrefs.SetInt ("AntennaCount", antennaCount);
		PlayerPrefs.SetInt ("FlyingCount", flyingCount);
		PlayerPrefs.SetInt ("HalfpipeCount", halfpipeCount);

		PlayerPrefs.SetInt ("Ach25House", ach25House);
		PlayerPrefs.SetInt ("Ach50House", ach50House);
		PlayerPrefs.SetInt ("Ach25Ghost", ach25Ghost);
		PlayerPrefs.SetInt ("Ach50Ghost", ach50Ghost);

		PlayerPrefs.SetInt ("Ach25Flying", ach25Flying);
		PlayerPrefs.SetInt ("Ach50Flying", ach50Flying);

		PlayerPrefs.SetInt ("Ach25Antenna", ach25Antenna);
		PlayerPrefs.SetInt ("Ach100Antenna", ach100Antenna);

		PlayerPrefs.SetInt ("Ach25Halfpipe", ach25Halfpipe);
		PlayerPrefs.SetInt ("Ach100Halfpipe", ach100Halfpipe);

		// PlayerPrefs.Save writes the pending values to storage right away instead of waiting for
		// the application to quit.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Removes only the stored keys. The static fields keep their values until Load is called,
	/// which then reads 0 for each.
	/// </summary>
	public static void  Delete(){
		PlayerPrefs.DeleteKey ("BlockTouchCount");
		PlayerPrefs.DeleteKey ("HouseCount");
		PlayerPrefs.DeleteKey ("AntennaCount");
		PlayerPrefs.DeleteKey ("FlyingCount");
		PlayerPrefs.DeleteKey ("HalfpipeCount");

		PlayerPrefs.DeleteKey ("Ach25House");
		PlayerPrefs.DeleteKey ("Ach50House");
		PlayerPrefs.DeleteKey ("Ach25Ghost");
		PlayerPrefs.DeleteKey ("Ach50Ghost");

		PlayerPrefs.DeleteKey ("Ach25Flying");
		PlayerPrefs.DeleteKey ("Ach50Flying");
		PlayerPrefs.DeleteKey ("Ach25Antenna");
		PlayerPrefs.DeleteKey ("Ach100Antenna");
		PlayerPrefs.DeleteKey ("Ach25Halfpipe");
		PlayerPrefs.DeleteKey ("Ach100Halfpipe");

		PlayerPrefs.Save ();
	}

	static public void Report25House(){
		// The check tests equality, not at-least: if houseCount moves past 25 without this method
		// running at 25, the achievement is not reported. The flag is set even when
		// ReportAchievement returned early.
		if (houseCount == 25 && ach25House == 0) {
			ReportAchievement ("25House", 100.0);	
			ach25House = 1;
		}
	}

	static public void Report50House(){
		if (houseCount == 50 && ach50House == 0) {
			ReportAchievement ("50House", 100.0);	
			ach50House = 1;
		}
	}

	static public void Report25Ghost(){
		if (ghostCount == 25 && ach25Ghost == 0) {
			ReportAchievement ("25Ghost", 100.0);	
			ach25Ghost = 1;
		}
	}

	static public void Report50Ghost(){
		if (ghostCount == 50 && ach50Ghost == 0) {
			ReportAchievement ("50Ghost", 100.0);	
			ach50Ghost = 1;
		}
	}
	static public void Report25Flying(){
		if (flyingCount == 25 && ach25Flying == 0) {
			ReportAchievement ("25Flying", 100.0);	
			ach25Flying = 1;
		}
	}
	static public void Report50Flying(){
		if (flyingCount == 50 && ach50Flying == 0) {
			ReportAchievement ("50Flying", 100.0);	
			ach50Flying = 1;
		}
	}

	static public void Report25Antenna(){
		if (antennaCount == 25 && ach25Antenna == 0) {
			ReportAchievement ("25Antenna", 100.0);	
			ach25Antenna = 1;
		}
	}
	static public void Report100Antenna(){
		if (antennaCount == 100 && ach100Antenna == 0) {
			ReportAchievement ("100Antenna", 100.0);	
			ach100Antenna = 1;
		}
	}

	static public void Report25Halfpipe(){
		if (halfpipeCount == 25 && ach25Halfpipe == 0) {
			ReportAchievement ("25Halfpipe", 100.0);	
			ach25Halfpipe = 1;
		}
	}
	static public void Report100Halfpipe(){
		if (halfpipeCount == 100 && ach100Halfpipe == 0) {
			ReportAchievement ("100Halfpipe", 100.0);	
			ach100Halfpipe = 1;
		}
	}


	/// <summary>
	/// prog is the percentage passed to Social.ReportProgress, and the Report methods pass 100.0,
	/// the value that marks an achievement complete. The callback only logs whether the active
	/// social platform accepted the report.
	/// </summary>
	static public void ReportAchievement (string achId, double prog) {
		if (disableAchivements) {
			return;
			}

			Social.ReportProgress(achId, prog, (bool result) => {
				if (result) {
					Debug.Log("Successfully reported achievement progress");
				}
				else {
					Debug.Log("Failed to report achievement");
				}
			});
	}
}
