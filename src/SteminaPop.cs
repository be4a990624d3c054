/*
 * Popup built on BackClickPop that keeps serialized UILabel references for a title, a description
 * and a button.
 */
using UnityEngine;

public class SteminaPop : BackClickPop
{
    [SerializeField]
    UILabel Title;

    [SerializeField]
    UILabel Desc;

    [SerializeField]
    UILabel ClickButton;

    void OnEnable( )
    {
        
    }

    public void OnClickAdShow( )
    { 
    }

    public void Init( )
    {
    }
}
