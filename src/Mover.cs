/*
 * Moves the object each physics step along its current direction, reversing downward above y 3 and
 * upward below y 0.5, so it bobs between them.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
  public float speed;
  private Vector3 MovingDirection = Vector3.up;
  private void FixedUpdate()
  {
    gameObject.transform.Translate(MovingDirection * Time.deltaTime * speed);

    if (gameObject.transform.position.y > 3)
    {
      MovingDirection = Vector3.down;

    }
    else if (gameObject.transform.position.y < 0.5f)
    {
      MovingDirection = Vector3.up;
    }
  }

}
