/*
 * Holds a numeric id, a text key, a list of GameDataRecord entries and a sequence position, all
 * filled by InitUserCardScreen, which reads the first three by key through ObjectReader base
 * methods.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class ScreenModel : ObjectReader
    {
        #region field

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint numericId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string textKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<GameDataRecord> userCards = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int sequenceIndex;
        #endregion

        #region property
        public ScreenModel(object rawData)
            : base(rawData)
        {
        }
        /// <summary>
        /// Calls SetRawDataCopy before the keyed reads, then sets all four properties; their
        /// setters are private, so this is the only place they change.
        /// </summary>
        public void InitUserCardScreen(object rawData, int index)
        {
            base.SetRawDataCopy(rawData);
            {
                // The index comes from the caller, not from the raw data.
                this.SequenceIndex = index;
                this.NumericId = this.GetValue<uint>("mstCharaID");
                this.TextKey = this.GetValue<string>("subheadName");
                this.UserCards = this.GetObjectList<GameDataRecord>("userCardList", null);
            }
        }
        public ScreenModel()
        {
        }
        /// <summary>
        /// Stays null after either constructor until InitUserCardScreen runs.
        /// </summary>
        public List<GameDataRecord> UserCards
        {
            get { return userCards; }
            private set { userCards = value; }
        }
        public int SequenceIndex
        {
            get { return sequenceIndex; }
            private set { sequenceIndex = value; }
        }
        public string TextKey
        {
            get { return textKey; }
            private set { textKey = value; }
        }
        public uint NumericId
        {
            get { return numericId; }
            private set { numericId = value; }
        }
        #endregion
    }
