/*
 * The shared instance's IsValide reports a value as valid when the given regex finds no match in
 * it; a malformed pattern counts as invalid.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;

public class Validator 
{
	private Validator(){}
	
	public static Validator mValidationInstance = new Validator();
	
	/*
	所有与字母数字(单引号)那些有关的标点符号都必须进行Escape，否则会抛ArugmentException
	*/
	public bool IsValide(string value, string invalidepatterns)  
	{	
		try
		{
			Debug.Log("Current mValidePatterns = " + invalidepatterns);
			Regex regex = new Regex(invalidepatterns);
			// With pattern "[^a-z0-9]", "ab!" matches, so this returns false.
			return !regex.IsMatch(value);
		}
		catch(ArgumentException e)
		{
			Debug.Log("ArgumentException:" + e.ToString());
			return false;
		}
	}
}
