/*
 * Holds the parameters of one shot and can scatter its direction by a random angle scaled by an
 * error amount.
 */
using UnityEngine;

[System.Serializable]
public class ShotInfo {
    public Vector3 initialPos; // ball
    public Vector3 direction; // ball
    public float power; // ball
    public Vector3 spinDir; // ball
    public Vector2 windDir; // player
    public float distanceToGoal; // levels
    public float error; // game controller
    public float errorx; // game controller
    public float errory; // game controller
    public float difficulty;
    public float flightTime;

    public float errorCap = 50f;

    public ShotInfo(Vector3 iniPos, Vector3 dir, float pow,
                    Vector3 spin, float dis, Vector2 wind) {
        initialPos = iniPos;
        direction = dir;
        // Stored power is 1.5x the input while difficulty uses the raw input; e.g. pow 1, wind.y
        // -0.5 and spin magnitude 15 give power 1.5 and difficulty 1 + 0.5 + 0.5 = 2.
        power = pow * 1.5f;
        spinDir = spin;
        distanceToGoal = dis;
        windDir = wind;
        difficulty = pow + Mathf.Abs(wind.y) + spin.magnitude / 30;
    }

    public ShotInfo(Vector3 dir) {
        direction = dir;
    }

    public void AdjustByError(float err) {
        error = err;

        // errorx is spread on both sides of zero while errory is never negative; with err 0.1 and
        // Random.value 0.5 each is 2.5 degrees before the sign. They are Euler degrees, so errorx
        // turns about x and errory about y.
        errorx = Random.value * error * errorCap * (Random.Range(0, 2) == 0 ? -1 : 1);
        errory = Random.value * error * errorCap;

        direction = Quaternion.Euler(errorx, errory, 0) * direction;
    }
}
