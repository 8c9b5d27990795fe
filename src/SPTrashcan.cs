/*
 * Acts as a trigger-zone target that scores when Ball or BallOpponent enters it, doubling the
 * reward while the controller reports GateHit. After each score it disables its own collider so
 * the same entry can't count again while the floating label plays. When the label's final fade
 * completes it calls RemoveText, which re-enables the collider and destroys the label. Start also
 * picks a material for each child according to the stadium.
 */
using UnityEngine;

public class SPTrashcan : MonoBehaviour
{
    public GameControllerChallenge control;
    public Material pointsMat;
    public Material opponentPointsMat;
    public Transform points;
    public int reward;
    public Transform[] path;
    public Material[] materials;

    private Vector3 startPosition;

    public bool isActive = true;

    void Start()
    {
        startPosition = path[0].localPosition;
        // Only direct children are visited. Stadium 3 uses materials[0] and every other stadium
        // uses materials[1], so the array needs at least two entries.
        foreach (Transform stand in transform)
        {
            if (Global.matchInfo.stadiumNum == 3)
                stand.renderer.material = materials[0];
            else
                stand.renderer.material = materials[1];
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.name == "Ball" || col.name == "BallOpponent")
        {
            // Example: reward 5 scores 10 while GateHit is set and 5 otherwise. Entries by
            // BallOpponent also credit this controller, and the label always uses pointsMat.
            if(control.GateHit)
            {
                control.IncreaseScore(2 * reward);
                ShowText(2 * reward, false);
            }
            else
            {
                control.IncreaseScore(reward);
                ShowText(reward, false);
            }
            collider.enabled = false;
        }
    }

    private void ShowText(int amount, bool opponent)
    {
        Transform temp = (Transform)Instantiate(points);
        if (amount > 0)
        {
            temp.GetComponent<TextMesh>().text = "+" + amount.ToString();
        }
        else
        {
            temp.GetComponent<TextMesh>().text = amount.ToString();
        }

        if (opponent)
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
        // The fade-out ends about 2 s after the hit, 1 s of delay plus 1 s of fading. Its
        // oncomplete hands the label to RemoveText, and that is the only place where the collider
        // is turned back on.
        iTween.FadeTo(temp.gameObject, iTween.Hash(
            "alpha", 0f,
            "time", 1f,
            "easetype", iTween.EaseType.linear,
            "delay", 1f,
            "oncompletetarget", gameObject,
            "oncompleteparams", temp.gameObject,
            "oncomplete", "RemoveText"));
    }

    private void RemoveText(GameObject temp)
    {
        collider.enabled = true;
        Destroy(temp);
    }
}
