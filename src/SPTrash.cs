/*
 * Animates a two-part lid that snaps shut when a ball touches it and reopens afterwards. A hit
 * from Ball or BallOpponent swings the up part 90 degrees back and the down part 30 degrees
 * forward. Return starts 1.5 s later and rotates both parts back to their rest angles. When the
 * down part's return finishes, its callback Check clears the closed flag. Hits that arrive while
 * the lid is closed are ignored.
 */
using System.Collections;
using UnityEngine;

public class SPTrash : MonoBehaviour
{
    public GameObject up;
    public GameObject down;

    private bool closed = false;
    private float upAngleX;
    private float downAngleX;

    /// <summary>
    /// These angles are read once and serve as the rest pose. All later tweens aim at them, so
    /// repeated hits don't add up rotation. Only the x angle is kept; y and z are always driven to
    /// zero.
    /// </summary>
    private void Awake()
	{
		upAngleX = up.transform.localEulerAngles.x;
		downAngleX = down.transform.localEulerAngles.x;
	}

	private void OnCollisionEnter(Collision coll)
	{
        if (!closed)
        {
			if (coll.collider.name == "Ball" || coll.collider.name == "BallOpponent")
			{
				closed = true;
				iTween.RotateTo(
                    up,
                    iTween.Hash(
                        "rotation",
                        new Vector3(upAngleX - 90, 0f, 0f),
                        "isLocal",
                        true,
                        "time",
                        0.5f,
                        "easetype",
                        iTween.EaseType.easeInCubic
                    )
                );
				iTween.RotateTo(
                    down,
                    iTween.Hash(
                        "rotation",
                        new Vector3(downAngleX + 30, 0f, 0f),
                        "isLocal",
                        true,
                        "time",
                        1f,
                        "easetype",
                        iTween.EaseType.easeInOutBack

				    )
                );
                // The closed flag stays set through the whole cycle: the 1.5 s wait plus the 2 s
                // return of the down part, about 3.5 s in all.
                Invoke("Return", 1.5f);
			}
		}
	}

	private void Return()
	{
		iTween.RotateTo(
            up,
            iTween.Hash(
                "rotation",
                new Vector3(upAngleX, 0f, 0f),
                "isLocal",
                true,
                "time",
                1f,
                "easetype",
                iTween.EaseType.easeInOutSine
            )
        );
		iTween.RotateTo(
            down,
            iTween.Hash(
                "rotation",
                new Vector3(downAngleX, 0f, 0f),
                "isLocal",
                true,
                "time",
                2f,
                "easetype",
                iTween.EaseType.easeInOutBack,
                "oncompletetarget",
                gameObject,
                "oncomplete",
                "Check"
            )
        );
	}

	private void Check()
	{
		closed = false;
	}

    public void Appear()
    {
        StartCoroutine(AppearCoroutine());
    }

    private IEnumerator AppearCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
    }
}
