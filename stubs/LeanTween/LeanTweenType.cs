// Stand-in for LeanTween (not the real library): the eases the game names.
public enum LeanTweenType
{
	linear,
	easeInSine,
	easeOutSine,
	easeInOutSine,
	easeOutCubic,
	easeInExpo,
	easeOutCirc,
	easeInBack,
	easeOutBack,
	easeOutBounce,
	easeOutElastic,
}
