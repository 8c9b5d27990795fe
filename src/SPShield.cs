/*
 * Acts as a scoring target in the challenge mode. The first Ball hit while the shield is active
 * credits the reward to the controller, spins the shield and switches it to the off material.
 * Later Ball hits subtract the reward instead. Every score change is shown as a floating number
 * that follows path. The reward doubles while a child named Booster sits under this object, which
 * Update checks every frame. In the time-only level mode the shield turns itself back on three
 * seconds after being knocked down.
 */
using UnityEngine;

public class SPShield : MonoBehaviour
{
    public GameControllerChallenge control;

    public AudioSource shieldHit;
    public GameObject shieldPrefab;

    public int positionInList = -1;

    public Material shieldOn;
    public Material shieldOff;

    public Transform points;
    public Renderer mr;
    public int reward;
    public Material pointsMat;
    public Material opponentPointsMat;
    public Transform[] path;

    private bool isActive = true;
    private bool isVisible = true;
    /// <summary>
    /// Local position of the first path point; every floating score label starts here.
    /// </summary>
    private Vector3 startPosition;
    private Material startMaterial;
    private bool boosterActive;

    public bool IsActive
    {
        get
        {
            return isActive;
        }
    }

    public bool IsVisible
    {
        get
        {
            return isVisible;
        }
    }

    void Start()
    {
        SetMaterial(shieldOn);
        startPosition = path[0].localPosition;
        shieldHit.volume = Options.soundVolume;
    }

    private void Update()
    {
        // Transform.Find with a plain name only searches direct children, so the booster must be
        // parented straight under this shield to count.
        if(transform.Find("Booster"))
        {
            boosterActive = true;
        }
        else
        {
            boosterActive = false;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // A fully transparent material marks the shield as hidden, so every collision is ignored:
        // no spin and no score.
        if(mr.material.color.a == 0)
        {
            Debug.Log("Shield is inactive");
            return;
        }
        if(isActive)
        {
            iTween.RotateBy(
            shieldPrefab,
            iTween.Hash(
                "amount",
                new Vector3(0, -2f, 0),
                "name",
                "rotation",
                "isLocal",
                true,
                "time",
                3f,
                "easetype",
                iTween.EaseType.easeOutBack
            )
        );
        }

        // Any collider spins an active shield, but only an object named Ball changes the score or
        // turns the shield off. Other objects, such as BallOpponent, can spin it again and again.
        if (collision.collider.name == "Ball")
        {
            if (!isActive)
            {
                // Example: with reward 10 and a booster attached, the score drops by 20 and the
                // label reads "-20".
                control.IncreaseScore((boosterActive)? 2*-reward: -reward);
                ShowText((boosterActive) ? 2 * -reward : -reward, false);
            }
            else
            {
                isActive = false;
                control.IncreaseScore((boosterActive) ? 2 * reward : reward);
                shieldHit.Play();
                ShowText((boosterActive)? 2*reward: reward, false);
                SetMaterial(shieldOff);
                // In every other level mode the shield stays off until RestartMat is called.
                if (Global.matchInfo.levelMode == LevelMode.OnlyTimeMode)
                    Invoke("RestartMat", 3);
            }
        }
    }

    private void ShowText(int amount, bool opponent)
    {
        // Positive amounts get an explicit plus sign, negatives already carry their minus, and
        // zero shows as "0". The label fades in over 0.5 s and rides along path for 2 s while
        // growing. It fades out between 1 s and 2 s and is destroyed at 2 s.
        Transform temp = (Transform)Instantiate(points);
        if (amount > 0)
        {
            temp.GetComponent<TextMesh>().text = "+" + amount.ToString();
        }
        else
        {
            temp.GetComponent<TextMesh>().text = amount.ToString();
        }

        if(opponent)
        {
            temp.renderer.material = opponentPointsMat;
        }
        else
        {
            temp.renderer.material = pointsMat;
        }

        temp.parent = transform;
        temp.localPosition = startPosition;

        iTween.FadeTo(temp.gameObject, iTween.Hash("alpha", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(temp.gameObject, iTween.Hash("path", path, "movetopath", false, "time", 2f, "easetype", iTween.EaseType.easeInSine));
        iTween.ScaleAdd(temp.gameObject, iTween.Hash("amount", new Vector3(0.1f, 0.1f, 0.1f), "time", 2f, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(temp.gameObject, iTween.Hash("alpha", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "delay", 1f));

        Destroy(temp.gameObject, 2f);
    }

    public void RestartMat()
    {
        // Undoes the spin by zeroing the local rotation, so the next hit starts again from the
        // rest pose.
        isActive = true;
        shieldPrefab.transform.localEulerAngles = Vector3.zero;
        SetMaterial(shieldOn);
    }

    void SetMaterial(Material mat)
    {
        mr.material = mat;
    }
}
