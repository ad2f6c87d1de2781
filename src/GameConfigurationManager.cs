/*
 * Holds one shared instance that gathers the accounts allowed to log in and the in-game settings.
 * On a Windows editor or player, Init reads an .xlsx workbook found at Application.dataPath plus
 * the configuration path and turns the rows of its first sheet into Account entries; on WebPlayer
 * it adds one built-in account instead. Init then loads difficulty, background music and volume
 * from PlayerPrefs, writing defaults for any missing key. SaveGameSettings writes the current
 * values back under the same three keys. ConfigurationPath has to be set before Init's first
 * successful read to have any effect.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

/*读取excel*/
using System.Data;
using System.Data.OleDb;
using System.IO;
using ExcelDataReader;

public class GameConfigurationManager
{
	private GameConfigurationManager()
	{
		// Init skips the account read while this flag is true, so the workbook is loaded at most
		// once after it succeeds.
		mIsConfigurationComplete = false;
		mValideAccountList = new List<Account>();
		// Capacity only presizes the list; more than ten accounts still fit.
		mValideAccountList.Capacity = 10;

		mInGameSettings = new GameSettings();
	}
	
	/// <summary>
	/// Created once, when the class is first used; the private constructor stops code outside the
	/// class from making another instance.
	/// </summary>
	public static GameConfigurationManager mGCMInstance = new GameConfigurationManager();

	/*
	 *对账户名及账户密码,数据来源于Assets目录下的Configuration/AccountPasswordAndGameSetting.xlsx
	*/
	public String ConfigurationPath//不能在unity编辑器的inspector面板直接编辑，只能编写代码
    {
		// Write-only, and appended directly to Application.dataPath, so it needs a leading
		// separator like the default: a dataPath of "C:/Game/Assets" gives
		// "C:/Game/Assets/Configuration/AccountPasswordAndGameSetting.xlsx".
		set{
			mConfigurationPath = value;
		}
	}

	private bool mIsConfigurationComplete;
	private String mConfigurationPath = "/Configuration/AccountPasswordAndGameSetting.xlsx";
	private List<Account> mValideAccountList;
	//账户名及账户密码
	public List<Account> ValideAccountList
	{
		get{return mValideAccountList;}
	}

	//角色账户及密码
	public class Account{
		public Account()
		{
			mAccountName = String.Empty;
			mPassword = String.Empty;
		}

		public Account(String account,String password)
		{
			mAccountName = account;
			mPassword = password;
		}
		
		//角色账户名
		private String mAccountName;
		public String AccountName{
			get{return mAccountName;}
			set{mAccountName=value;}
		}
		
		//角色密码
		private String mPassword;
		public String Password{
			get{return mPassword;}
			set{mPassword=value;}
		}
	}
	
	//获取角色账户的个数
	public int getValideAccountNumber(){
		// Counts the accounts loaded so far, which is zero before Init or after a failed read.
		return mValideAccountList.Count;
	}
	
	//游戏内设置
	private GameSettings mInGameSettings;
	public GameSettings InGameSettings
	{
		get{return mInGameSettings;}
		set{mInGameSettings = value;}
	}
	
	public class GameSettings
	{
		public GameSettings()
		{			
			mGameDifficulty = GameDifficulty.NORMAL;
			mSoundSetting = new SoundSetting();
		}
		
		/* 游戏内设置-难度
		 * 三种游戏难度:Normal,Hard,Nightmare
		*/
		//游戏内设置-难度的类型
		public enum GameDifficulty{NORMAL, HARD, NIGHTMARE};
		//游戏内设置-难度
		private GameDifficulty mGameDifficulty;
		public GameDifficulty InGameDifficulty
		{
			get{return mGameDifficulty;}
			set{mGameDifficulty = value;}
		}

		/*游戏内设置-声音*/
		//游戏背景音乐
		public class SoundSetting
		{
			/// <summary>
			/// Used by the constructor and by ReadGameSetting when the key is missing from
			/// PlayerPrefs.
			/// </summary>
			public const string DefaultBackgroundMusic = "COC.wav";
			/// <summary>
			/// On a 0–100 scale, the same scale GameSettingPanel writes when it multiplies its
			/// slider value by 100.
			/// </summary>
			public const float DefaultVolume = 50f;
				
			public SoundSetting()
			{
				mBackgroundMusic = DefaultBackgroundMusic;
				mVolume = DefaultVolume;
			}
			
			//游戏声音设置-背景声音
			private string mBackgroundMusic;
			public String BackgroundMusic
			{
				get{return mBackgroundMusic;}
				set{mBackgroundMusic = value;}
			}
	
			//游戏声音设置-声音大小
			private float mVolume;
			public float Volume
			{
				get{return mVolume;}
				set{mVolume = value;}
			}
		}
		private SoundSetting mSoundSetting;
		public SoundSetting InGameSoundSetting
		{
			get{return mSoundSetting;}
			set{mSoundSetting = value;}
		}

		public void LogOutGameSettings()
		{
			Debug.Log("GameDifficulty = " + mGameDifficulty);
			Debug.Log("BackgroundMusic = " + mSoundSetting.BackgroundMusic);
			Debug.Log("Volume = " + mSoundSetting.Volume);
		}
	}
	
	/*初始化*/
	public void Init() 
	{
		// The flag is set after a successful spreadsheet read or once the demo account is added, so a
		// failed read runs again on the next call.
		if(mIsConfigurationComplete != true)
		{
			// On any other platform the list stays empty and the flag stays false, so every login
			// fails, but the settings are still loaded below.
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
	        {
				try{
					ReadConfiguration();
					// Reached only when ReadConfiguration returns without throwing.
					mIsConfigurationComplete = true;
				}
				catch(Exception e){
					// A missing file or an unreadable workbook ends up here; any accounts added
					// before the throw stay in the list.
					mIsConfigurationComplete = false;
					Debug.Log("Exception " + e.ToString());	
				}
	        }
	        else if (Application.platform == RuntimePlatform.WebPlayer)
	        {
				//assume that these value in the configure file
				Account account = new Account("demo_account","<password>");
				mValideAccountList.Add(account);
				mIsConfigurationComplete = true;
				//Debug
				for(int i = 0; i < mValideAccountList.Count; i++)
				{
					Debug.Log(string.Format("account[{0}].name = {1}, accout[{2}].password = {3}", i, mValideAccountList[i].AccountName, i, "******"));
				}
	        }
		}

		//从游戏内保存的游戏设置中读数据
		ReadGameSetting();
	}
	
	//读取配置文件
	private void ReadConfiguration()
	{
		Debug.Log("Application.dataPath = " + Application.dataPath);
		Debug.Log("mConfigurationPath = " + mConfigurationPath);

       /*读取xml格式的Excel*/
		using FileStream stream = File.Open(Application.dataPath + mConfigurationPath, FileMode.Open, FileAccess.Read);
		// The OpenXml reader handles the .xlsx format, not the older binary .xls format.
		IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
		// AsDataSet gives one DataTable per worksheet, in workbook order.
		DataSet result = excelReader.AsDataSet();
		int sheetcount = result.Tables.Count;

		Debug.Log("sheetcount = " + sheetcount);
		for(int i = 0; i  < sheetcount; i++)
		{
			int rownum = result.Tables[i].Rows.Count;
			int colnum = result.Tables[i].Columns.Count;
			Debug.Log(string.Format("Table[{0}].TableName = {1} with row = {2} columns = {3}", i, result.Tables[i].TableName, rownum,colnum));

			//读取角色账户名及密码
			if(i == 0)
			{
				// Accounts come only from the first sheet; the other sheets are only logged.
				ReadAccountInfo(result.Tables[i]);
			}
		}
		
		// Reached only if nothing above threw.
		excelReader.Close();
	}
	
	//读角色账户名及密码
	private void ReadAccountInfo(DataTable dt)
	{
		int rowcount = dt.Rows.Count;
		
		//真正的账户信息是从1开始,0是第一行的项目名
		for(int row = 1; row < rowcount; row++)
		{
			// Column 0 is the name and column 1 the password; row 0 holds the headers. A sheet of
			// 3 rows therefore yields 2 accounts.
			Account account = new Account(dt.Rows[row][0].ToString(), dt.Rows[row][1].ToString());
			mValideAccountList.Add(account);	
		}
		//Debug
		for(int i = 0; i < mValideAccountList.Count; i++)
		{
			// Passwords are masked in the log; only the names are printed.
			Debug.Log(string.Format("account[{0}].name = {1}, accout[{2}].password = {3}", i, mValideAccountList[i].AccountName, i, "******"));
		}
	}
	
	/// <summary>
	/// Each of the three keys follows the same rule: a stored value is applied, and a missing key
	/// gets its default both applied and written back, so the next launch finds it. It writes
	/// through mGCMInstance, which is this same shared object.
	/// </summary>
	private void ReadGameSetting()
	{

		string gamedifficulty = string.Empty;
		string backgroundmusic = string.Empty;
		float volume = 0f;

		//读出游戏难度
		if(PlayerPrefs.HasKey("GameDifficulty"))
		{
			
			gamedifficulty = PlayerPrefs.GetString("GameDifficulty");
			
			try{
				// This parse is case-sensitive: "HARD" works, but "hard" throws, is caught, and
				// leaves the difficulty unchanged. SaveGameSettings stores the enum's ToString,
				// which gives the exact upper-case names.
				GameConfigurationManager.mGCMInstance.InGameSettings.InGameDifficulty = (GameSettings.GameDifficulty)Enum.Parse(typeof(GameSettings.GameDifficulty), gamedifficulty);
			}
			catch(Exception e){
				Debug.Log("Excetion:" + e.ToString());
			}
			Debug.Log(string.Format("HasKey(GameDifficulty) with value = {0}", gamedifficulty));
			
		}
		else
		{
			
			gamedifficulty = GameSettings.GameDifficulty.NORMAL.ToString();
			PlayerPrefs.SetString("GameDifficulty",gamedifficulty);
			GameConfigurationManager.mGCMInstance.InGameSettings.InGameDifficulty = GameSettings.GameDifficulty.NORMAL;
			Debug.Log(string.Format("NoKey(GameDifficulty) with value = {0}", gamedifficulty));
			
		}
		
		//读出背景音乐
		if(PlayerPrefs.HasKey("BackgroundMusic"))
		{	
			backgroundmusic = PlayerPrefs.GetString("BackgroundMusic");
			GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.BackgroundMusic = backgroundmusic;
			Debug.Log(string.Format("HasKey(BackgroundMusic) with value = {0}", backgroundmusic));			
		}
		else
		{	
			backgroundmusic = GameSettings.SoundSetting.DefaultBackgroundMusic;
			PlayerPrefs.SetString("BackgroundMusic",backgroundmusic);
			GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.BackgroundMusic = GameSettings.SoundSetting.DefaultBackgroundMusic;
			Debug.Log(string.Format("NoKey(BackgroundMusic) with value = {0}", backgroundmusic));			
		}
		
		//读出声音大小
		if(PlayerPrefs.HasKey("Volume"))
		{			
			volume = PlayerPrefs.GetFloat("Volume");	
			GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.Volume = volume;
			Debug.Log(string.Format("HasKey(Volume) with value = {0}", volume));				
		}
		else
		{
			volume = GameSettings.SoundSetting.DefaultVolume;
			PlayerPrefs.SetFloat("Volume",volume);	
			GameConfigurationManager.mGCMInstance.InGameSettings.InGameSoundSetting.Volume = GameSettings.SoundSetting.DefaultVolume;	
			Debug.Log(string.Format("NoKey(Volume) with value = {0}", volume));			
		}		
	}
	
	//游戏内设置的存储与游戏内设置界面的隐去
	public void SaveGameSettings()
	{
		// These keys must match the ones ReadGameSetting reads, or the saved values will not be
		// found on the next load.
		PlayerPrefs.SetString("GameDifficulty",mGCMInstance.InGameSettings.InGameDifficulty.ToString());
		PlayerPrefs.SetString("BackgroundMusic",mGCMInstance.InGameSettings.InGameSoundSetting.BackgroundMusic);
		PlayerPrefs.SetFloat("Volume",mGCMInstance.InGameSettings.InGameSoundSetting.Volume);
		
		mGCMInstance.InGameSettings.LogOutGameSettings();
	}
}
