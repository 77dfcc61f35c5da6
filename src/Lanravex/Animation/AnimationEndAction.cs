/*
 * Choices for what happens when an animation ends: nothing, destroy the GameObject, or destroy the
 * component.
 */
namespace Lanravex.Animation
{
    public enum AnimationEndAction {NONE, DESTROY_GAME_OBJECT, DESTROY_COMPONENT}
}
