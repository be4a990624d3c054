/*
 * Places the top and bottom UI sprites at the game field's edges when enabled. Each edge's world y
 * is projected through the match camera to the screen and back through the UI camera, then shifted
 * by half the sprite's height so the sprite sits outside that edge.
 */
using UnityEngine;


public class UIBlock : MonoBehaviour {
    public UISprite Top_spr;
    public UISprite Bottom_spr;

    void OnEnable() {
        // 상단 UI 설정
        float toph = Top_spr.localSize.y;
        float bottomh = Bottom_spr.localSize.y;

        // Each empty top row lowers the top edge by one cell, and each empty bottom row raises the
        // bottom edge by one cell.
        float topy = MatchManager.Instance.GameField.transform.position.y + 0.36f - 0.72f * MatchManager.Instance.TopEmptyCnt;     // 0.72가 셀 하나의 크기 2.16/3
        float bottomy = MatchManager.Instance.GameField.transform.position.y + 0.36f - 6.4800005f + 0.72f * MatchManager.Instance.BottomEmptyCnt;

        Vector3 position = GameManager.Instance.MatchCamera.WorldToScreenPoint(new Vector3(0, topy, 0));
        Vector3 UIposition = GameManager.Instance.UICamera.ScreenToWorldPoint(position);
      
        Top_spr.transform.position = UIposition;
        Top_spr.transform.localPosition = Top_spr.transform.localPosition + new Vector3(0, toph / 2, 0);

        // 하단 UI 설정
        position = GameManager.Instance.MatchCamera.WorldToScreenPoint(new Vector3(0, bottomy, 0));
        UIposition = GameManager.Instance.UICamera.ScreenToWorldPoint(position);

        Bottom_spr.transform.position = UIposition;
        Bottom_spr.transform.localPosition = Bottom_spr.transform.localPosition + new Vector3(0, -bottomh / 2, 0);
    }
}
