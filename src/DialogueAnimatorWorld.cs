/// <summary>
/// Speech in the world, on a TextMeshPro; types as DialogueAnimator does.
/// </summary>
public class DialogueAnimatorWorld : DialogueAnimator
{
}
