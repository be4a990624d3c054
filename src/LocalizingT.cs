/// <summary>
/// Plain data row holding one index and its text in eleven language fields, from kor to fr.
/// </summary>
public class LocalizingT
{
    public int index;  
    public string kor;  
    public string eng;  
    public string ja;  
    public string zh_TW;  
    public string zh_CN;  
    public string hi;  
    public string ar;  
    public string ru;  
    public string de;   
    public string pl; 
    public string fr;
}
