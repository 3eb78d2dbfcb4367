/*
 * Arranges a chain of eleven rigidbody segments into a shape chosen by the integer i. When i holds
 * a positive layout number, FixedUpdate makes every segment non-kinematic, pins segment 0, loads
 * target z angles and a rotation step, then negates i. While i is negative, Construct rotates the
 * segments one at a time toward their targets and moves segment 0 toward the local origin. Values
 * 2, 3, 5, 7, 10 and 11 fall back to layout 1, and anything above 12 is clamped to 12.
 */
using UnityEngine;

public class BredsController : MonoBehaviour
{
    public Transform boardTran;


    /// <summary>
    /// Mode selector: 0 idles, a positive value picks a layout, and a negative value means that
    /// layout is being built.
    /// </summary>
    public int i;
    public Transform[] bredTran;
    public Rigidbody2D[] bredRigi;
    /// <summary>
    /// Target z angles in degrees, one per segment; its length of 11 bounds the segment index s in
    /// Construct.
    /// </summary>
    int[] bredAngle;
    float pendulumSpeed, constructSpeed;
    /// <summary>
    /// Index of the segment currently rotating; Reset sets it back to 0 for each new layout.
    /// </summary>
    int s;
    Vector3 bredZeroPos;

    // Use this for initialization
    void Start()
    {
        bredAngle = new int[11];
    }

    void Reset()
    {
        s = 0;
        bredRigi[0].isKinematic = false;
        bredRigi[1].isKinematic = false;
        bredRigi[2].isKinematic = false;
        bredRigi[3].isKinematic = false;
        bredRigi[4].isKinematic = false;
        bredRigi[5].isKinematic = false;
        bredRigi[6].isKinematic = false;
        bredRigi[7].isKinematic = false;
        bredRigi[8].isKinematic = false;
        bredRigi[9].isKinematic = false;
        bredRigi[10].isKinematic = false;
    }

    void Construct()
    {
        if (s < bredAngle.Length)
        {
            bredTran[0].localPosition = Vector3.MoveTowards(bredTran[0].localPosition, bredZeroPos, Time.deltaTime * 5) ;
            // The step is in degrees per physics step and is not scaled by time. At speed 20,
            // going from 0 to 90 passes through 20, 40, 60 and 80 and arrives in five steps.
            bredTran[s].localEulerAngles = Vector3.MoveTowards(bredTran[s].localEulerAngles, new Vector3(0, 0, bredAngle[s]), constructSpeed);
            // The angle is truncated before comparing, so 90.4 counts as reaching 90 but 89.9 does
            // not. Segments therefore finish strictly in index order.
            if ( (int)bredTran[s].localEulerAngles.z == bredAngle[s] ) {   
                s++;
            }
        }
        else if ( s == bredAngle.Length - 4)
        {
            s++;
            
        }
    }

    void FixedUpdate()
    {
        if (i < 0)  // ok
        {
            Construct();
        }

        if (i == 1)                  // 0
        {
            Reset();
            bredZeroPos = new Vector3(0, 0, 0);
            bredRigi[0].isKinematic = true;
            constructSpeed = 20;        // CONSTRUCT SPEED
            bredAngle[0] = 90; 
            bredAngle[1] = 90;
            bredAngle[2] = 90;
            bredAngle[3] = 90;
            bredAngle[4] = 90;
            bredAngle[5] = 90;
            bredAngle[6] = 90;
            bredAngle[7] = 90;
            bredAngle[8] = 90;
            bredAngle[9] = 90;
            bredAngle[10] = 90;
            // Negating hands control to Construct from the next step and keeps these targets from
            // being reloaded; for example, 1 becomes -1.
            i *= -1;
        }

        if (i == 2)               // 1
        {
            // Redirected to layout 1, which is applied on the next physics step because the i == 1
            // check has already run this step.
            i = 1;
        }

        if (i == 3)               // 2
        {
            i = 1;
        }

        if (i == 4)                  // 3
        {
            Reset();
            bredZeroPos = new Vector3(0, 0, 0);
            bredRigi[0].isKinematic = true;
            // At a step of 1 degree, each segment needs 90 physics steps to reach 90 degrees, so
            // this layout builds far more slowly than the others.
            constructSpeed = 1;         // CONSTRUCT SPEED
            bredAngle[0] = 90;
            bredAngle[1] = 90;
            bredAngle[2] = 90;
            bredAngle[3] = 90;
            bredAngle[4] = 90;
            bredAngle[5] = 90;
            bredAngle[6] = 90;
            bredAngle[7] = 0;
            bredAngle[8] = 0;
            bredAngle[9] = 0;
            bredAngle[10] = 0;
            i *= -1;
        }

        if (i == 5) {               // 4
            i = 1;
        }

        if (i == 6) {               // 5
            Reset();
            bredZeroPos = new Vector3(0, 0, 0);
            bredRigi[0].isKinematic = true;
            constructSpeed = 5;       // CONSTRUCT SPEED
            bredAngle[0] = 90;
            bredAngle[1] = 90;
            bredAngle[2] = 90;
            bredAngle[3] = 90;
            bredAngle[4] = 90;
            bredAngle[5] = 90;
            bredAngle[6] = 90;
            bredAngle[7] = 90;
            bredAngle[8] = 90;
            bredAngle[9] = 135;
            bredAngle[10] = 135;
            i *= -1;
        }

        if (i == 7) {               // 6
            i = 1;
        }

        if (i == 8) {  // 7
            Reset();
            bredZeroPos = new Vector3(0, 0, 0);
            bredRigi[0].isKinematic = true;
            constructSpeed = 5;      // CONSTRUCT SPEED
            bredAngle[0] = 90;
            bredAngle[1] = 90;
            bredAngle[2] = 90;
            bredAngle[3] = 90;
            bredAngle[4] = 90;
            bredAngle[5] = 90;
            bredAngle[6] = 90;
            bredAngle[7] = 90;
            bredAngle[8] = 90;
            bredAngle[9] = 180;
            bredAngle[10] = 180;
            i *= -1;
        }

        if (i == 9)                 // 8
        {
            Reset();
            bredZeroPos = new Vector3(0, 0, 0);
            bredRigi[0].isKinematic = true;
            constructSpeed = 5;     // CONSTRUCT SPEED
            bredAngle[0] = 90;
            bredAngle[1] = 90;
            bredAngle[2] = 90;
            bredAngle[3] = 90;
            bredAngle[4] = 90;
            bredAngle[5] = 90;
            bredAngle[6] = 90;
            bredAngle[7] = 90;
            bredAngle[8] = 180;
            bredAngle[9] = 180;
            bredAngle[10] = 180;
            i *= -1;
        }

        if (i == 10)                // 9
        {
            i = 1;
        }

        if (i == 11)              // 10
        {
            i = 1;
        }

        if (i == 12)                 // 11
        {
            Reset();
            bredZeroPos = new Vector3(0, 0, 0);
            bredRigi[0].isKinematic = true;
            constructSpeed = 3;     // CONSTRUCT SPEED
            bredAngle[0] = 90;
            bredAngle[1] = 90;
            bredAngle[2] = 90;
            bredAngle[3] = 90;
            bredAngle[4] = 90;
            bredAngle[5] = 90;
            bredAngle[6] = 90;
            bredAngle[7] = 180;
            bredAngle[8] = 180;
            bredAngle[9] = 180;
            bredAngle[10] = 180;
            i *= -1;
        }

        if (i > 12)
        {
            // The clamp takes effect on the next physics step, which then builds layout 12.
            i = 12;
        }
    }
}
