/*
 * Moves a background car back and forth along its local x axis between -8 and 8, by speedOfCar
 * each physics step. At either bound the direction flag flips and the x scale is mirrored so that
 * the sprite faces its new heading.
 */
using UnityEngine;

public class TweenMovingCars : MonoBehaviour
{
    public float speedOfCar;
    public bool isMovingTowardsLeft;

    void FixedUpdate()
    {
        if (!isMovingTowardsLeft)
        {
            // The step happens once per FixedUpdate, so speedOfCar is in units per fixed step, not
            // per second.
            transform.localPosition = new Vector3(transform.localPosition.x + speedOfCar, transform.localPosition.y, transform.localPosition.z);
            // The car can overshoot the bound by up to one step before it turns: from x 7.9 with
            // speed 0.3 it reaches 8.2, then reverses.
            if (transform.localPosition.x >= 8f)
            {
                
                isMovingTowardsLeft = !isMovingTowardsLeft;
                // The scale is compared exactly, so any scale other than (1,1,1) becomes (1,1,1)
                // at the turn.
                if (transform.localScale == new Vector3(1f, 1f, 1f))
                {
                    transform.localScale = new Vector3(-1f, 1f, 1f);
                }
                else
                {
                    transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
           
        }
        else
        {
            transform.localPosition = new Vector3(transform.localPosition.x - speedOfCar, transform.localPosition.y, transform.localPosition.z);
            if (transform.localPosition.x <= -8f)
            {
                isMovingTowardsLeft = !isMovingTowardsLeft;
                if(transform.localScale == new Vector3(1f,1f,1f))
                {
                    transform.localScale = new Vector3(-1f, 1f, 1f);
                }
                else
                {
                    transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }
    }
}
