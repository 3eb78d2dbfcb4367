/*
 * Poses a chain of seven link bodies into one of twelve preset shapes, chosen by setting i to a
 * value from 1 to 12. In FixedUpdate, a positive i runs its preset block: Reset clears the shared
 * construction state, and the block then sets link 0's start position, rotation speed and the
 * seven target angles. The block then negates i, and from the next physics step Construct advances
 * the pose. Construct rotates one link at a time, starting from index s, and may then swing link 0
 * back and forth between two points.
 */
using UnityEngine;

public class LinksController : MonoBehaviour {

    /// <summary>
    /// Preset selector. A value from 1 to 12 applies that preset once and is then negated, and any
    /// negative value keeps Construct running each physics step. Zero does nothing, and values
    /// above 12 are clamped to 12.
    /// </summary>
    public int i;
    public Transform wallTran;
    public Transform[] linkTran;
    public Rigidbody2D[] linkRigi;

    /// <summary>
    /// Target local z rotation in degrees for each link, indexed like linkTran. Its Length of 7
    /// bounds the construction index s.
    /// </summary>
    int[] linkAngle;

    bool pendulumUp; 
    bool pendulumDown; 
    float pendulumSpeed;
    float constructSpeed;
    /// <summary>
    /// Construction progress. Values 0 to 6 name the link currently rotating, 7 is a single idle
    /// step, and 8 or more enables the pendulum branches.
    /// </summary>
    int s;
    Vector3 linkZeroPos;
    Vector3 pendulumUpPos;
    Vector3 pendulumDownPos;

    /// <summary>
    /// Runs before the first FixedUpdate, so the array exists before any preset writes into it.
    /// </summary>
    void Start () {
        
        linkAngle = new int[7];
    }

    /// <summary>
    /// Shared restart that every preset calls first. It makes all seven bodies non-kinematic, and
    /// the caller then makes link 0 kinematic again so it can be moved by transform.
    /// </summary>
    void Reset () {

        s = 0;
        constructSpeed = 0f;
        pendulumSpeed = 0f;

        linkRigi [0].isKinematic = false;
        linkRigi [1].isKinematic = false;
        linkRigi [2].isKinematic = false;
        linkRigi [3].isKinematic = false;
        linkRigi [4].isKinematic = false;
        linkRigi [5].isKinematic = false;
        linkRigi [6].isKinematic = false;

        pendulumUp = false;
        pendulumDown = false;
    }

    void Construct () {

        if (s < linkAngle.Length) {

            // While links are rotating, link 0 slides toward the preset's start point at 5 units
            // per second.
            linkTran [0].localPosition = Vector3.MoveTowards (linkTran [0].localPosition, linkZeroPos, Time.deltaTime * 5f); // start value

            // Each call moves the rotation at most constructSpeed degrees. At 5, a target of 45
            // from 0 takes 9 physics steps, and 315 takes 63.
            linkTran [s].localEulerAngles = Vector3.MoveTowards (linkTran [s].localEulerAngles, new Vector3 (0f, 0f, linkAngle [s]), constructSpeed);

            // Only the integer part of z is compared with the target. A match hands over to the
            // next link, so only one link turns at a time.
            if ((int)linkTran [s].localEulerAngles.z == linkAngle [s]) {
                s++;
            }

        } else if (s == linkAngle.Length) {

            // Uses up a single step so the pendulum branches apply from the next call onward.
            s++;

        } else if (pendulumUp == true) {

            // Reached only if the preset set pendulumUp. MoveTowards lands exactly on its target,
            // so the equality test below succeeds and reverses the direction.
            linkTran [0].localPosition = Vector3.MoveTowards (linkTran [0].localPosition, pendulumUpPos, Time.deltaTime * pendulumSpeed);

            if (linkTran [0].localPosition == pendulumUpPos) {

                pendulumUp = false;
                pendulumDown = true;
            }

        } else if (pendulumDown == true) {

            // Mirror of the upward leg, so link 0 keeps alternating between the two points until
            // another preset is chosen.
            linkTran [0].localPosition = Vector3.MoveTowards (linkTran [0].localPosition, pendulumDownPos, Time.deltaTime * pendulumSpeed);

            if (linkTran [0].localPosition == pendulumDownPos) {

                pendulumUp = true;
                pendulumDown = false;
            }
        }
    }

	void FixedUpdate () {
		
        // Construct runs before the preset checks. Once a preset has negated i, the remaining
        // checks in the same step see a negative value and none of them match.
        if (i < 0) {
            Construct ();
        }

        if (i == 1) {

            Reset ();

            // Preset 1 leaves every target at 0 and places link 0 at the origin.
            linkZeroPos = new Vector3 (0f, 0f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 0;
            linkAngle [1] = 0;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 0;
            linkAngle [5] = 0;
            linkAngle [6] = 0;

            // For example, 1 becomes -1, so construction starts on the next physics step and this
            // block is not repeated.
            i *= -1;
        }

        if (i == 2) {

            Reset ();

            linkZeroPos = new Vector3 (0f, 2f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 315;
            linkAngle [1] = 0;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 0;
            linkAngle [5] = 0;
            linkAngle [6] = 45;

            i *= -1;
        }

        if (i == 3) {

            Reset ();

            linkZeroPos = new Vector3 (0f, 1f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 315;
            linkAngle [1] = 45;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 0;
            linkAngle [5] = 315;
            linkAngle [6] = 45;

            i *= -1;
        }

        if (i == 4) {

            Reset ();

            linkZeroPos = new Vector3 (0f, 0f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 0;
            linkAngle [1] = 270;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 0;
            linkAngle [5] = 90;
            linkAngle [6] = 0;

            i *= -1;
        }
        if (i == 5) {

            Reset ();

            linkZeroPos = new Vector3 (1f, -1f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 8f;

            linkAngle [0] = 270;
            linkAngle [1] = 45;
            linkAngle [2] = 30;
            linkAngle [3] = 0;
            linkAngle [4] = 330;
            linkAngle [5] = 315;
            // A target of -1 is not in the 0 to 360 range that localEulerAngles returns.
            linkAngle [6] = -1;

            i *= -1;
        }

        if (i == 6) {

            Reset ();

            linkZeroPos = new Vector3 (1.4f, 0f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 0;
            linkAngle [1] = 0;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 315;
            linkAngle [5] = 315;
            linkAngle [6] = 315;

            i *= -1;
        }

        if (i == 7) {

            Reset ();

            linkZeroPos = new Vector3 (2f, 0f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 90;
            linkAngle [1] = 315;
            linkAngle [2] = 330;
            linkAngle [3] = 0;
            linkAngle [4] = 30;
            linkAngle [5] = 45;
            linkAngle [6] = 270;

            i *= -1;
        }

        if (i == 8) {

            Reset ();

            linkZeroPos = new Vector3 (-2.1f, -6.3f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 90;
            linkAngle [1] = 90;
            linkAngle [2] = 135;
            linkAngle [3] = 135;
            linkAngle [4] = 180;
            linkAngle [5] = 90;
            linkAngle [6] = -1;

            i *= -1;
        }
        if (i == 9) {

            Reset ();

            linkZeroPos = new Vector3 (0f, 0f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;
            // After construction, link 0 swings between y 8 and y -6 at 4 units per second. The
            // 14-unit leg takes 3.5 seconds.
            pendulumUp = true;
            pendulumSpeed = 4f;
            pendulumUpPos = new Vector3 (0f, 8f, 0f);
            pendulumDownPos = new Vector3 (0f, -6f, 0f);

            linkAngle [0] = 0;
            linkAngle [1] = 0;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 0;
            linkAngle [5] = 0;
            linkAngle [6] = 0;

            i *= -1;
        }
        if (i == 10) {

            Reset ();

            linkZeroPos = new Vector3 (0f, 0f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 90;
            linkAngle [1] = 90;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 270;
            linkAngle [5] = 270;
            linkAngle [6] = 180;

            i *= -1;
        }

        if (i == 11) {

            Reset ();

            linkZeroPos = new Vector3 (-7f, 2.5f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;

            linkAngle [0] = 90;
            linkAngle [1] = 90;
            linkAngle [2] = 90;
            linkAngle [3] = 90;
            linkAngle [4] = 0;
            linkAngle [5] = 0;
            linkAngle [6] = 0;

            i *= -1;
        }
        if (i == 12) {

            Reset ();

            linkZeroPos = new Vector3 (1f, 0f, 0f); // start value
            linkRigi [0].isKinematic = true;
            constructSpeed = 5f;
            pendulumUp = true;
            // Same swing as preset 9, shifted to x 1 and slower. At 3 units per second, the
            // 14-unit leg takes about 4.7 seconds.
            pendulumSpeed = 3f;
            pendulumUpPos = new Vector3 (1f, 8f, 0f);
            pendulumDownPos = new Vector3 (1f, -6f, 0f);

            linkAngle [0] = 0;
            linkAngle [1] = 0;
            linkAngle [2] = 0;
            linkAngle [3] = 0;
            linkAngle [4] = 315;
            linkAngle [5] = 315;
            linkAngle [6] = 315;

            i *= -1;
        }

        // Out-of-range selectors become 12, so preset 12 is applied on the next physics step.
        if (i > 12) {
            i = 12;
        }
    }

    void Update () {

    }
}
