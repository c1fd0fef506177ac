/// <summary>
/// Contract with a single Use action whose effect each implementer defines.
/// </summary>
public interface Pickup {
    void Use();
}
