namespace AnimationOrTween
{
    /// <summary>
    /// Type of animation direction: forward, opposite, or toggle.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// -1, 0 and 1 match the sign of the play direction.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// Type of trigger -- when it happens.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// Explicit values keep stored trigger numbers stable if members are reordered.
        /// </summary>
        OnClick = 0,
        OnHover = 1,
        OnPress = 2,
        OnHoverTrue = 3,
        OnHoverFalse = 4,
        OnPressTrue = 5,
        OnPressFalse = 6,
        OnActivate = 7,
        OnActivateTrue = 8,
        OnActivateFalse = 9,
        OnDoubleClick = 10,
        OnSelect = 11,
        OnSelectTrue = 12,
        OnSelectFalse = 13,
    }

    /// <summary>
    /// Condition under which the object will get disabled after playing an animation.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// Negative, zero and positive follow the Direction signs.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// Condition under which the object will get enabled prior to playing an animation.
    /// </summary>

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }
}
