/*
 * Tracks one participant's PvP match state (score, HP, fever step, jam count), built from an
 * AccountInfo. Setters for Score, NowHP, JamCount and FeverStep compute the change from the old
 * value and pass it to InvokeEvent, which raises OnDataChanged only after SetEventAvailable has
 * been called. The constructor writes backing fields directly, so initial values raise no events.
 */
namespace Jewel.Net {
    using System;
    using Packet;
    using UnityEngine;

    public class PVPData {
        public enum NoticeType {
            All,

            ScoreIncrease,  MaxHP,
            NowHpDecrease,  NowHpIncrease,
            FeverUpdate,    JamIncrease,
            JamDecrease,    Attack

        }

        int m_Score;
        int m_MaxHP;
        int m_NowHP;
        int m_FeverStep;
        int m_FullJamCount;
        int m_NowJamCount;
        public string ParticipantID;
        public string NickName;
        public Character EquipCharacter;
        public ColorType SelectedColorType;

        private PVPData() {}

        public PVPData(AccountInfo info) {
            ParticipantID   = info.AccountParticipantId;
            NickName        = info.AccountGoogleName;
            EquipCharacter  = Character.ConverToCharacter(info.EquipCharacterInfo);

            LOG("PVPData : NickName = " + NickName);
            LOG("EquipCharacter : " + EquipCharacter.Name);
            LOG("EquipCharacter.ATT : " + EquipCharacter.Offensive.Amount);
            LOG("EquipCharacter.DEF : " + EquipCharacter.Defensive.Amount);
            LOG("EquipCharacter.SUB : " + EquipCharacter.Subsidiary.Amount);

            OnDataChanged   = null;
            m_Score         = 0;
            // Starting HP is 100, or 150 with cheat mode on; NowHP starts equal to it.
            m_MaxHP         = 100;
            if (GameManager.Instance.isCheatModeOn)
            {
                m_MaxHP += 50;
            }
            m_NowHP         = MaxHP;
            m_FeverStep     = 0;
            m_NowJamCount   = 0;
            isEventAvailable= false;
        }

        public event Action<NoticeType, float, PVPData> OnDataChanged;

        public int Score {
            get { return m_Score; }
            set {
                // Raising the score from 10 to 25 sends ScoreIncrease with delta 15; a lower value
                // sends a negative delta under the same type.
                int delta = value - Score;
                m_Score = value;
                InvokeEvent(NoticeType.ScoreIncrease, delta);
            }
        }
        /// <summary>
        /// Unlike the other setters, changing MaxHP raises no notification.
        /// </summary>
        public int MaxHP {
            get { return m_MaxHP; }
            set { m_MaxHP = value; }
        }
        public int NowHP {
            get { return m_NowHP; }
            // A delta of zero or below is reported as a decrease: setting 80 when HP is 100 sends
            // NowHpDecrease with -20, and setting the same value sends NowHpDecrease with 0.
            set {
                int delta = value - m_NowHP;
                m_NowHP = value;
                InvokeEvent(delta > 0 ? NoticeType.NowHpIncrease : NoticeType.NowHpDecrease, delta);
            }
        }
        public int JamCount {
            get { return m_NowJamCount; }
            set {
                int delta = value - m_NowJamCount;
                m_NowJamCount = value;
                InvokeEvent(delta > 0 ? NoticeType.JamIncrease : NoticeType.JamDecrease, delta);
            }
        }
        public int FeverStep {
            get { return m_FeverStep; }
            set {
                int delta = value - m_FeverStep;
                m_FeverStep = value;
                InvokeEvent(NoticeType.FeverUpdate, delta);
            }
        }
        public bool isEventAvailable { get; private set; }

        /// <summary>
        /// Changes made before SetEventAvailable still update the values, but their notifications
        /// are dropped rather than queued; the null check covers the case where nothing has
        /// subscribed.
        /// </summary>
        public void InvokeEvent(NoticeType noticeType, float delta) {
            LOG("Invoke : " + noticeType + " name : " + NickName);
            LOG("OnDataChanged : " + OnDataChanged);
            if (!isEventAvailable) {
                LOG("Event isn't Available");
                return;
            }
            if (OnDataChanged != null) {
                OnDataChanged(noticeType, delta, this);
            }
        }

        public void SetEventAvailable() {
            isEventAvailable = true;
        }

        public void LOG(string format, params object[] items) {
            JewelLogger.LOG<PVPData>(format, items);
        }

    }
}
