    /// <summary>
    /// Defines a stage's clear state and the commands a scenario script can hold.
    /// </summary>
    public enum ClearStatus
    {
        /// <summary>
        /// Numbering starts at 1, so NoClear is 1, Cleared is 2 and RewardReceived is 3, and the
        /// default value 0 matches no member.
        /// </summary>
        NoClear = 1,
        Cleared,
        RewardReceived,
    }

    /// <summary>
    /// Enum.ToString gives these lowercase, underscored names exactly as written, for example
    /// "play_bgm".
    /// </summary>
    public enum ScenarioCommand
    {
        text,
        text_config_new,
        text_config_set,
        speak_chara,
        voice,

        chara_new,
        chara_show,
        chara_hide,

        bg_new,
        bg_show,

        still_new,

        cg_show,

        play_bgm,
        play_se,
        stop_se,

        item_new,
        item_show,
        item_hide,

        quake,
        vibration,
        flash,
        fade_in,
        fade_out,
        emotion_show,
        get_up,
        fell_down,
        crash,

        scene_change,
        effect,
        scene_disc,
        balloon_active,
        wait,
        sepia_on,
        sepia_off,
        show_title,
     }
