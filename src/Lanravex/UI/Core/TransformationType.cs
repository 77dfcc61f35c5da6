/*
 * Names three transform properties: position, rotation and scale.
 */
namespace Lanravex.UI.Core {
    public enum TransformationType {
        POSITION,
        ROTATION,
        SCALE
    }
}
