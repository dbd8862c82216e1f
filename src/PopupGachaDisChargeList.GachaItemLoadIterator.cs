/*
 * Builds the gacha rate list popup one row per step, so a caller that drives MoveNext once per
 * frame spreads the instantiation over several frames. The state field picks the next step: hook
 * the owner's Destroyed event, choose a layout from whether SecondaryItems has entries, add one
 * rarity row with its items per step, then finish with the rate setup, the explain row and opening
 * the popup. Between rows the iterator yields null. loadingEnded is shared with the Destroyed
 * handler so the loading count raised elsewhere is lowered only once, by whichever runs first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupGachaDisChargeList : PopupBase
{
    private sealed partial class GachaItemLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Source of every row: SecondaryItems feed the decision rows and PrimaryItems feed the
        /// normal rows.
        /// </summary>
        internal ResponseBinder ItemPool;
        internal string ExplainKey;
        internal PopupGachaDisChargeList owner;
        internal bool hasItems;
        internal bool loadingEnded;
        /// <summary>
        /// Position in SecondaryItems of the decision row built by the current step.
        /// </summary>
        internal int rareIndex;
        /// <summary>
        /// Position in PrimaryItems of the normal row built by the current step.
        /// </summary>
        internal int normalIndex;
        internal GachaTable RareItemSource;
        internal GachaTable NextRareItemSource;
        internal string rareName;
        internal string normalName;
        internal GachaDisChargeRareItem RareItem;
        internal GachaDisChargeRareItem NextRareItem;
        internal GachaDisChargeTitleItem TitleItem;
        internal GachaDisChargeExplain ExplainItem;
        internal object current;
        internal bool IsDisposed;
        /// <summary>
        /// Step to run on the next MoveNext: 0 hooks Destroyed, 1 sets up the layout, 2 and 3
        /// advance the decision and normal rows, 4 opens the popup, and -1 means finished or
        /// disposed.
        /// </summary>
        internal int state;

        public void Dispose()
        {
            this.IsDisposed = true;
            // With state at -1, the next MoveNext reaches the default case and returns false.
            this.state = -1;
        }

        /// <summary>
        /// When the popup is destroyed, every row and the root are hidden, and the loading count
        /// raised by Open is lowered if the list has not lowered it yet.
        /// </summary>
        internal void HideAllChildrenAndLoad(PopupBase popup)
        {
            for (int i = 0; i < this.owner.m_RootContent.childCount; i++)
            {
                this.owner.m_RootContent.GetChild(i).gameObject.SetActive(false);
            }
            this.owner.GetRoot().gameObject.SetActive(false);
            if (!this.loadingEnded)
            {
                ScreenManager.LoadingSubCount();
            }
        }

        object IEnumerator<object>.Current
        {
            get { return this.current; }
        }

        object IEnumerator.Current
        {
            get { return this.current; }
        }

        public bool MoveNext()
        {
            // The cast to uint sends a negative state such as -1 (4294967295 as uint) to the
            // default case.
            uint step = (uint)this.state;
            // A step that ends without yielding leaves the state at -1, which finishes the
            // enumerator; yielding steps set a new state through YieldAndContinueAt.
            this.state = -1;
            switch (step)
            {
                case 0:
                    this.owner.Destroyed += this.HideAllChildrenAndLoad;
                    return this.YieldAndContinueAt(1);
                case 1:
                    // hasItems is true only when SecondaryItems is non-null and has at least one
                    // entry; a null or empty list gives the normal-only layout.
                    this.hasItems = false;
                    if (this.ItemPool.SecondaryItems != null)
                    {
                        if (this.ItemPool.SecondaryItems.Count > 0)
                        {
                            this.hasItems = true;
                        }
                    }
                    this.owner.isDecisionMode = this.hasItems;
                    this.owner.normalCursor = default(PopupGachaDisChargeList.ListLayout);
                    if (this.hasItems)
                    {
                        this.owner.decisionCursor = default(PopupGachaDisChargeList.ListLayout);
                        this.owner.SetupDecisionAndNormalRates(this.ItemPool);
                    }
                    else
                    {
                        this.owner.SetupRareTypeRates(this.ItemPool);
                    }
                    if (this.hasItems)
                    {
                        // The decision heading is added only in decision mode, before any decision
                        // row.
                        GachaDisChargeTitleItem gachaDisChargeTitleItem = UnityEngine.Object.Instantiate<GachaDisChargeTitleItem>(this.owner.m_GachaDisChargeTitleItem, this.owner.m_RootContent, false);
                        gachaDisChargeTitleItem.Init(TextCatalog.GetText(TextKeys.DOJPPBEDNPM, string.Empty));
                    }
                    if (this.hasItems)
                    {
                        this.rareIndex = 0;
                        return this.ShowNextDecisionItem();
                    }
                    this.normalIndex = 0;
                    return this.ShowNextNormalItem();
                case 2:
                    // Runs after a yield, so each decision row gets its own frame.
                    this.rareIndex = this.rareIndex + 1;
                    return this.ShowNextDecisionItem();
                case 3:
                    this.normalIndex = this.normalIndex + 1;
                    return this.ShowNextNormalItem();
                case 4:
                    // This is the final step; the popup opens with ClosePopup as its callback and
                    // the enumerator then reports that it is done.
                    this.owner.Open(this.ExplainKey, this.owner.ClosePopup);
                    return false;
                default:
                    return false;
            }
        }

        private bool YieldAndContinueAt(int nextState)
        {
            this.current = null;
            // Once disposed, the state stays at -1, so this call still yields once but the next
            // call ends the enumerator.
            if (!this.IsDisposed)
            {
                this.state = nextState;
            }
            return true;
        }

        private bool ShowNextDecisionItem()
        {
            // With two secondary entries, indices 0 and 1 each build a row in separate steps; at
            // index 2 the normal heading is added and the first normal row is built in the same
            // step.
            if (this.rareIndex < this.ItemPool.SecondaryItems.Count)
            {
                this.RareItem = UnityEngine.Object.Instantiate<GachaDisChargeRareItem>(this.owner.m_GachaDisChargeRareItem, this.owner.m_RootContent, false);
                this.RareItemSource = this.ItemPool.SecondaryItems[this.rareIndex];
                this.rareName = TextKeyResolver.GetRarityLabel(this.RareItemSource.Rare);
                this.RareItem.Init(this.rareName, this.RareItemSource.Rare, this.RareItemSource.RareRate);
                this.owner.SpawnItems(PopupGachaDisChargeList.DisplayKind.Decision, this.RareItemSource.Emissions);
                return this.YieldAndContinueAt(2);
            }
            this.TitleItem = UnityEngine.Object.Instantiate<GachaDisChargeTitleItem>(this.owner.m_GachaDisChargeTitleItem, this.owner.m_RootContent, false);
            this.TitleItem.Init(TextCatalog.GetText(TextKeys.BBNHAPODGCB, string.Empty));
            // Normal rows always start at the first entry, whichever path leads here.
            this.normalIndex = 0;
            return this.ShowNextNormalItem();
        }

        private bool ShowNextNormalItem()
        {
            // If PrimaryItems is empty, the rate setup and explain row run at once in this same
            // step.
            if (this.normalIndex < this.ItemPool.PrimaryItems.Count)
            {
                this.NextRareItem = UnityEngine.Object.Instantiate<GachaDisChargeRareItem>(this.owner.m_GachaDisChargeRareItem, this.owner.m_RootContent, false);
                this.NextRareItemSource = this.ItemPool.PrimaryItems[this.normalIndex];
                this.normalName = TextKeyResolver.GetRarityLabel(this.NextRareItemSource.Rare);
                this.NextRareItem.Init(this.normalName, this.NextRareItemSource.Rare, this.NextRareItemSource.RareRate);
                this.owner.SpawnItems(PopupGachaDisChargeList.DisplayKind.Normal, this.NextRareItemSource.Emissions);
                return this.YieldAndContinueAt(3);
            }
            if (this.hasItems)
            {
                // Decision mode starts both rate sets, while normal mode starts only the normal
                // rates.
                this.owner.StartDecisionRates(this.ItemPool);
                this.owner.StartNormalRates(this.ItemPool);
            }
            else
            {
                this.owner.StartNormalRates(this.ItemPool);
            }
            this.ExplainItem = UnityEngine.Object.Instantiate<GachaDisChargeExplain>(this.owner.m_GachaBottomExplainItem, this.owner.m_RootContent, false);
            this.ExplainItem.Init(TextCatalog.GetText(TextKeys.LMMOIDAELCJ, string.Empty));
            ScreenManager.TouchGuardEnabled = true;
            // Set before lowering the loading count so that HideAllChildrenAndLoad does not lower
            // it a second time.
            this.loadingEnded = true;
            ScreenManager.LoadingSubCount();
            // The popup becomes visible only after every row has been built.
            this.owner.gameObject.SetActive(true);
            return this.YieldAndContinueAt(4);
        }

        public void Reset()
        {
            // The iterator cannot be rewound; building the list again needs a new instance.
            throw new NotSupportedException();
        }
    }
}
