/*
 * Shared instance that checks a name and password pair against GameConfigurationManager's account
 * list and records the result in IsLogin.
 */
using UnityEngine;
using System;


public class LoginManager
{
	private LoginManager()
	{
		mIsLogin = false;
	}
	
	public static LoginManager mLMInstance = new LoginManager();

	public Boolean IsLogin{
		get{return mIsLogin;}
		set{mIsLogin = value;}
	}

	//当前用户的登陆状态
	private Boolean mIsLogin;

	//在合法账户列表中验证账户名及密码是否合法
	private Boolean ValidateAccount(String account, String password)
	{
		// A null name or password fails at once; an empty list also fails.
		if(account != null && password != null)
		{
			//假设LoginButton获取的用户名不为null		
			int allvalideaccountcount = GameConfigurationManager.mGCMInstance.ValideAccountList.Count;
		
			//在allvalideaccount中查找用户
			for(int i = 0; i < allvalideaccountcount; i++)
			{
				//查找到该有户
				if(0 == String.Compare(account, GameConfigurationManager.mGCMInstance.ValideAccountList[i].AccountName, false))
				{
					// Both comparisons are case-sensitive; a name that matches with the wrong
					// password keeps the scan going, so a later entry with the same name can still
					// succeed.
					if(0 == String.Compare(password, GameConfigurationManager.mGCMInstance.ValideAccountList[i].Password, false))
					{
						return true;
					}
				}
			}		
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// Every call overwrites IsLogin, so a failed attempt after a success clears the login state.
	/// </summary>
	public bool Login(String account, String password) 
	{
		//如果用户名及密码合法
		if(ValidateAccount(account,password))
		{
			//设置登陆状态
			mIsLogin = true;
			return true;
		}
		else
		{
		//用户名及密码不合法
			mIsLogin = false;
			return false;
		}
	}
}
