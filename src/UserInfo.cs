/// <summary>
/// Plain data record for a user: identity, avatar, email, play status, score and rank.
/// </summary>
public class UserInfo
{
    public string uid;
    public string userName;
    public string avatar;
    public string email;
    public bool isPlaying;


    public int score;
    public int rank;
    public UserInfo()
    {
        
    }
}
