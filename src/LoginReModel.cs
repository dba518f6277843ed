/*
 * Holds the account fields returned at login. The constructor sets status to 0 and both names to
 * empty strings, so the numeric fields start at 0.
 */
using UnityEngine;

public class LoginReModel
{
	public LoginReModel()
	{
        status = 0;
        username = string.Empty;
        displayname = string.Empty;
    }

    public string username { get; set; }
    public string displayname { get; set; }
    public int money { get; set; }
    public int crystal { get; set; }
    public int lelvel { get; set; }
    public int win { get; set; }
    public int lose { get; set; }
    public int status { get; set; }
    public int coin { get; set; }
}
