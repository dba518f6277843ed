/// <summary>
/// Plain holder pairing the fbid and username strings, with no behaviour.
/// </summary>
public class UserModel
{
    public UserModel()
    {
    }

	public string fbid { get; set; }
	public string username { get; set; }


}
