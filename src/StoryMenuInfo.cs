/// <summary>
/// Turns a nested story-menu record into typed objects: a menu holds a list of chapters, and each
/// chapter holds a list of per-story progress entries. Each of the three classes derives from
/// ObjectReader and fills its properties in SetRawDataCopy. It calls the base method first, then
/// reads named keys with GetValue and builds child lists with GetObjectList. Setters are private,
/// so outside code can change state only through SetRawDataCopy and StoryProgress.MarkLockOpen.
/// </summary>
public class StoryMenuInfo : ObjectReader
{
    [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint menuStoryId;
    [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Collections.Generic.List<ChapterInfo> chapters;

    public System.Collections.Generic.List<ChapterInfo> Chapters {
        [System.Runtime.CompilerServices.CompilerGenerated]
        get {
            return this.chapters;
        }
        [System.Runtime.CompilerServices.CompilerGenerated]
        private set {
            chapters = value;
        }
    }
    public StoryMenuInfo ()
    {
    }

    public uint MenuStoryId {
        [System.Runtime.CompilerServices.CompilerGenerated]
        get {
            return this.menuStoryId;
        }
        [System.Runtime.CompilerServices.CompilerGenerated]
        private set {
            menuStoryId = value;
        }
    }
    public override void SetRawDataCopy (object data)
    {
        // The base call runs before any key is read, so the reads below follow the base class's
        // handling of the new data.
        base.SetRawDataCopy(data);
        // The menu id comes from the key "mstUnionID"; the key name differs from the property
        // name.
        this.MenuStoryId = this.GetValue<uint>("mstUnionID");
        // Each entry under "chapter" becomes a ChapterInfo, so the chapter level repeats the same
        // read pattern one step down.
        this.Chapters = this.GetObjectList<ChapterInfo>("chapter", null);
    }
    /// <summary>
    /// This constructor only hands the data to ObjectReader and sets no property itself.
    /// </summary>
    public StoryMenuInfo (object data)
        : base(data)
    {
    }
    /// <summary>
    /// Middle level of the tree: one chapter id plus its list of story entries.
    /// </summary>
    public class ChapterInfo : ObjectReader
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        private uint chapterId;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Collections.Generic.List<StoryProgress> stories;
        public ChapterInfo (object data)
            : base(data) 
        {
        }
        
        public System.Collections.Generic.List<StoryProgress> Stories {
            [System.Runtime.CompilerServices.CompilerGenerated]
            get {
                return this.stories;
            }
            [System.Runtime.CompilerServices.CompilerGenerated]
            private set {
                stories = value;
            }
        }

        public uint ChapterId {
            [System.Runtime.CompilerServices.CompilerGenerated]
            get {
                return this.chapterId;
            }
            [System.Runtime.CompilerServices.CompilerGenerated]
            private set {
                chapterId = value;
            }
        }
        public ChapterInfo ()
        {
        }

        public override void SetRawDataCopy (object data)
        {
            base.SetRawDataCopy(data);
            this.ChapterId = this.GetValue<uint>("chapterID");
            // Each entry under "story" becomes a StoryProgress.
            this.Stories = this.GetObjectList<StoryProgress>("story", null);
        }
    }

    /// <summary>
    /// Leaf level: ids, lock state and read flag for a single story.
    /// </summary>
    public class StoryProgress : ObjectReader
    {
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        private uint primaryId;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        private uint storyId;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        private StoryLockType lockState;
        [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isRead;

        public StoryProgress ()
        {
        }

        public uint PrimaryId {
            [System.Runtime.CompilerServices.CompilerGenerated]
            get {
                return this.primaryId;
            }
            [System.Runtime.CompilerServices.CompilerGenerated]
            private set {
                primaryId = value;
            }
        }
        public StoryProgress (object data)
            : base(data)
        {
        }
        
        public StoryLockType LockState {
            [System.Runtime.CompilerServices.CompilerGenerated]
            get {
                return this.lockState;
            }
            [System.Runtime.CompilerServices.CompilerGenerated]
            private set {
                lockState = value;
            }
        }
        public override void SetRawDataCopy (object data)
        {
            base.SetRawDataCopy(data);
            this.PrimaryId = this.GetValue<uint>("mstMainStoryID");
            this.StoryId = this.GetValue<uint>("storyID");
            // The raw int maps to StoryLockType by declaration order: 0 is None, 1 Open, 2
            // NextOpen, 3 NotOpen. A C# enum cast does no range check, so a value such as 7 is
            // kept as an unnamed StoryLockType.
            this.LockState = (StoryLockType)this.GetValue<int>("lockType");
            // Only an exact 1 gives true; 0, 2 or -1 all give false.
            this.IsRead = (this.GetValue<int>("readFlg") == 1);
        }

        public bool IsRead {
            [System.Runtime.CompilerServices.CompilerGenerated]
            get {
                return this.isRead;
            }
            [System.Runtime.CompilerServices.CompilerGenerated]
            private set {
                isRead = value;
            }
        }

        /// <summary>
        /// Changes only this object's LockState. The next SetRawDataCopy call replaces it with
        /// whatever "lockType" holds.
        /// </summary>
        public void MarkLockOpen ()
        {
            this.LockState = StoryLockType.Open;
        }


        public uint StoryId {
            [System.Runtime.CompilerServices.CompilerGenerated]
            get {
                return this.storyId;
            }
            [System.Runtime.CompilerServices.CompilerGenerated]
            private set {
                storyId = value;
            }
        }
    }

    
    /// <summary>
    /// The member order must match the integers in "lockType", because SetRawDataCopy casts the
    /// number straight to this enum.
    /// </summary>
    public enum StoryLockType
    {
        None,
        Open,
        NextOpen,
        NotOpen
    }
}
