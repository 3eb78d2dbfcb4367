using UnityEngine;

public class ExplosionForce2D : MonoBehaviour
{
    public General General;
    public BoomUIEffect BoomUIEffect;
    public Camera camera;
    public Rigidbody2D ballRigi;
    public float force, radius;
    public bool ballInBoomUIColl = false;

    // the tap "boom": pushes the ball away from the tap, starting a round, while the ball is in the boom zone
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 point = camera.ScreenToWorldPoint(Input.mousePosition);
            point.z = 0;
            BoomUIEffect.BoomEffMake(point);
            if (ballInBoomUIColl)
            {
                General.GameGo();
                General.BoomMake();
                Vector2 away = ballRigi.transform.position - point;
                float distance = away.magnitude;
                if (distance < radius)
                {
                    ballRigi.velocity = new Vector2(0, 0);
                    ballRigi.AddForce(away.normalized * force * (1 - distance / radius), ForceMode2D.Impulse);
                }
            }
        }
    }
}
