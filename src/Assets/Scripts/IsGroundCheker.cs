/*
 * Reports whether body2d touches anything matching the serialized contact filter.
 */
using UnityEngine;

public class IsGroundCheker : MonoBehaviour 
{
    [SerializeField] ContactFilter2D filter2d;
    public Rigidbody2D body2d;

    public bool IsGround()
    {

        return body2d.IsTouching(filter2d);
    }
}
