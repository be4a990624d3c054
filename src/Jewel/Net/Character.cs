/*
 * Describes a playable character as three stat statuses (offensive, defensive, subsidiary), each a
 * grade string plus a fractional amount. Instances are built from a network CharacterInfo packet
 * or a CharacterData table row, and ToCharacterInfo writes the same fields back into a packet. The
 * GetApplied methods scale combat numbers by the matching status amount, so all three statuses
 * must be set before they or ToCharacterInfo are called.
 */
namespace Jewel.Net {
    using Packet;
    using UnityEngine;

    public class Character {
        /// <summary>
        /// A status built with only a type stays uninitialized until Initailze supplies grade and
        /// amount; once initialized, later Initailze calls leave it unchanged.
        /// </summary>
        public class Status {
			public enum StatusType
			{
				NotDefined,
				Offensive,
				Defensive,
				Subsidiary
			}
            public bool isInitialized { get; private set; }
            public StatusType Type { get; private set; }
            public string Grade { get; private set; }
            public float Amount { get; private set; }

            private Status() {}
			public Status( StatusType type )
            {
                this.Type = type;
				this.isInitialized = false;
            }
            public Status(StatusType type, string grade, float amount) {
                this.Type       = type;
                Grade           = grade;
                Amount          = amount;
                isInitialized   = true;
            }
            public void Initailze(string grade, float amount) {
                if (isInitialized) return;

                Grade           = grade;
                Amount          = amount;
                isInitialized   = true;
            }
        }
        public int index;
        public int Name_text_index;
        public Status Offensive;
        public Status Defensive;
        public Status Subsidiary;
        /// <summary>
        /// Resolved on each read from Name_text_index through TableDataManager rather than stored
        /// on the character.
        /// </summary>
        public string Name { get { return Singleton<TableDataManager>.Instance.GetLocalizeText(Name_text_index); } }
        /// <summary>
        /// Float division keeps partial thirds: 4 bursts, amount 0.5, combo 2 gives 4/3*1.5*2 =
        /// 4.0, rounded to 4; 2 bursts, amount 0, combo 1 gives 0.67, rounded to 1.
        /// </summary>
        public int GetAppliedSubsidiary(int burstedCount, int comboCount) {
            return Mathf.RoundToInt(((burstedCount / 3f) * (1f + Subsidiary.Amount) * comboCount));
        }
        /// <summary>
        /// Combo is scaled by the natural log of combo+1, so a combo of 0 yields 0 and growth slows
        /// as combos lengthen; 3 bursts, amount 0.2, combo 1 gives 3*1.2*ln 2, about 2.5.
        /// </summary>
        public float GetAppliedOffensive(int burstedCount, int comboCount) {
            return burstedCount * (1f + Offensive.Amount) * Mathf.Log(comboCount + 1);
        }
        /// <summary>
        /// Amount acts as a reduction fraction: damage 10 with amount 0.3 becomes 7.
        /// </summary>
        public float GetAppliedDefensive(float damage) {
            return damage * ( 1f - Defensive.Amount );
        }
        public CharacterInfo ToCharacterInfo()
        {
            CharacterInfo.Builder builder = CharacterInfo.CreateBuilder();
            builder.Index = index;
            builder.NameTextIndex = this.Name_text_index;
            builder.SetDefensiveGrade(Defensive.Grade);
            builder.SetDefensiveAmount(Defensive.Amount);

            builder.SetOffensiveGrade(Offensive.Grade);
            builder.SetOffensiveAmount(Offensive.Amount);

            builder.SetSubsidiaryGrade(Subsidiary.Grade);
            builder.SetSubsidiaryAmount(Subsidiary.Amount);

            return builder.Build();
        }
        /// <summary>
        /// Both overloads create statuses that are already initialized, so a later Initailze call
        /// on them does nothing.
        /// </summary>
        public static Character ConverToCharacter(CharacterInfo packet_info)
        {
            return new Character()
            {
                index = packet_info.Index,
                Name_text_index = packet_info.NameTextIndex,
                Offensive   = new Status(   Status.StatusType.Offensive,    packet_info.OffensiveGrade,  packet_info.OffensiveAmount),
                Defensive   = new Status(   Status.StatusType.Defensive,    packet_info.DefensiveGrade, packet_info.DefensiveAmount),
                Subsidiary  = new Status(   Status.StatusType.Subsidiary,   packet_info.SubsidiaryGrade,  packet_info.SubsidiaryAmount)
            };
        }

        public static Character ConverToCharacter(CharacterData table_data)
        {
            return new Character()
            {
                index = table_data.index,
                Name_text_index = table_data.name_text_index,
                Offensive = new Status(Status.StatusType.Offensive, table_data.offensive_grade, table_data.offensive_amount),
                Defensive = new Status(Status.StatusType.Defensive, table_data.defensive_grade, table_data.defensive_amount),
                Subsidiary = new Status(Status.StatusType.Subsidiary, table_data.subsidiary_grade, table_data.subsidiary_amount)
            };
        }
    }
}
