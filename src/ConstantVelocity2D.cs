using UnityEngine;

/// <summary>
/// Moves its object at a constant velocity every frame while enabled; gravity stays the Rigidbody2D's.
/// </summary>
public class ConstantVelocity2D : MonoBehaviour {
    private Vector2 velocity;

    public void setVelocity(Vector2 velocity) {
        this.velocity = velocity;
    }

    void Update() {
        transform.position += (Vector3)(velocity * Time.deltaTime);
    }
}
