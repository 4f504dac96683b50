/// <summary>
/// Creates one shared instance on first access; it holds the string flag that
/// SDK_Manager.IsShowADButton stores.
/// </summary>
public class KeyWord
{
    private static KeyWord _instance;
    public string isShowOrNot;

    public static KeyWord instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new KeyWord();
            }
            return _instance;
        }
    }
}
