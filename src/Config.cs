using UnityEngine;
using System.Security.Cryptography;


/// <summary>
/// Tuning constants that are compiled into every caller.
/// </summary>
public class Config {

    /// <summary>
    /// Debug 로그 사용 여부 입니다.
    /// </summary>
    public const bool use_log = false;    // debug


    /// <summary>
    /// IGAWORKS 룰렛 광고 SDK 관련 상수
    /// </summary>
    public const string sdk_igaworks_popupspace = "popupspace";


    /// <summary>
    /// 미션 실패 팝업 관련 상수
    /// </summary>
    public const int popup_general_index_one = 46;
    public const int popup_general_index_two = 47;
    public const int popup_remain_goldbox_stage_range = 5;
    public static readonly int[] tutorial_item_unlock_stage = new int[] { 9, 17, 26 };


    /// <summary>
    /// 등급에 따른 보상상금 증가율 관련 상수
    /// </summary>
    public const float character_grade_s = 0.1f;                // 10%
    public const float character_grade_a = 0.07f;               // 7%
    public const float character_grade_b = 0.04f;               // 4%
    public const float character_grade_c = 0.02f;               // 2%
    public const float character_grade_d = 0.01f;               // 1%
    public const float character_grade_maximum_amount = 0.1f;   // 10%
    public const float character_grade_minimum_amount = 0.01f;   // 1%


    /// <summary>
    /// 캐릭터 이미지 관련 상수
    /// </summary>
    public const string character_format_popup = "popup_character_{0}";
    public const string character_format_move_warning = "popup_5move_character{0}";
    public const string character_format_icon = "popup_character_{0}_1";
    public const string character_format_fail = "popup_fail_character{0}";
    public const string character_format_result = "popup_result_character{0}";
    public const string character_format_ingame = "character{0}_{1}";


    /// <summary>
    /// 유령 플레이 세이브 데이터 갯수
    /// </summary>
    public const int ghostplay_save_count = 10;


    /// <summary>
    /// 스태미너 관련 상수
    /// </summary>
    public const int stemina_refill_price = 500;
    public const int stemina_initial_count = 5;
    public const int stemina_maximum_capacity = 5;
    /// <summary>
    /// Refill intervals in seconds: 5 * 60 is 300 s and 15 * 60 is 900 s.
    /// </summary>
    public const int stemina_refill_tick = 5 * 60;
    public const int stemina_ad_refill_tick = 15 * 60;


    /// <summary>
    /// 멀티플레이 시스템 관련 상수
    /// </summary>
    public const bool pvp_available = true;
    public const bool pvp_tutorial_available = false;
    public const bool character_tutorial_available = false;
    public const int pvp_minimum_stage = 20;
    public const int pvp_map_count = 5;
    /// <summary>
    /// A value in seconds, as the inline note says.
    /// </summary>
    public const int pvp_ghost_min_load_time = 0;    // 0초
    public const int pvp_character_start_hp = 100;
    public const float pvp_ingame_playtime = 60.0f;
    public const float pvp_occupation_turntime = 20.0f;
    public const float account_exchange_delay = 0.416f;
    public const float match_start_delay = 3.0f;


    /// <summary>
    /// PVP 보상 관련 상수
    /// </summary>
    public const int pvp_play_reward = 100;
    public const int pvp_maximum_consecutive_victories = 10;


    /// <summary>
    /// PVP 점령전 관련 상수
    /// </summary>
    public const float pvp_occupation_reward_rate = 1.5f;
    public const int pvp_occupation_turn_limit = 16;
    public const int pvp_occupation_move_limit = 2;
    public const float pvp_animation_scale_factor = 0.5f;


    /// <summary>
    /// 광역 폭탄 팝업창 관련 상수
    /// </summary>
    public const int adpresent_minimum_stage = 18;
    /// <summary>
    /// The two weights add up to 100, so each one reads directly as a percentage.
    /// </summary>
    public const int adpresent_item_count_prob_one = 65;
    public const int adpresent_item_count_prob_two = 35;


    /// <summary>
    /// 보상상자 관련 상수
    /// </summary>
    public const int rewardbox_minimum_stage = 30;
    /// <summary>
    /// This array lists the stages where the reward box is displayed; at present only stage 30.
    /// </summary>
    public static readonly int[] rewardbox_display_stage = new int[] { 30 };
}
