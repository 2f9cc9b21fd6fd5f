/*
 * Declares a serializable save record holding coins, a high score, a no-ads flag and a checksum
 * string. ChecksumKeyAttribute marks the three data properties and leaves Checksum unmarked.
 */
using UnityEngine;
using System;

[AttributeUsage (AttributeTargets.Property)]
public class ChecksumKeyAttribute : Attribute {	
}

[Serializable]
	public class SavegameData
	{
		private string checksum;
		private int coins;
		private int highScore;
		private bool noAdsEnabled;

		[ChecksumKey]
		public int Coins {get {return coins;} set {coins = value;}}
		[ChecksumKey]
		public int HighScore {get {return highScore;} set {highScore = value;}}
		[ChecksumKey]
		public bool NoAdsEnabled {get {return noAdsEnabled;} set {noAdsEnabled = value;}}

		public string Checksum {get {return checksum;} set {checksum = value;}}

		/// <summary>
		/// MemberwiseClone is shallow, but every field is a value type or an immutable string, so
		/// the clone changes independently.
		/// </summary>
		public SavegameData Clone()
		{
			return (SavegameData)MemberwiseClone();
		}
	}
