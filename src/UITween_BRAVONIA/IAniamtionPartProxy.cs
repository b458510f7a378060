/*
 * For an animated part: report whether it is opened, change status, and get or set duration.
 */
namespace UITween_BRAVONIA
{
    public interface IAniamtionPartProxy
    {
        bool IsObjectOpened();
        void ChangeStatus();
        void SetAniamtioDuration(float duration);
        float GetAnimationDuration();
    }
}
