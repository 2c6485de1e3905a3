/*
 * Draws a stat as ten bar segments spawned from a prefab in a row 0.3 units apart, all hidden at
 * start.
 */
using UnityEngine;

public class StatBar : MonoBehaviour
{
    public GameObject barPiece;
    SpriteRenderer[] bar = new SpriteRenderer[10];
    public Color extraCol = new Color(1f, 1f, 1f);

    void Start()
    {
        Vector3 pos = transform.position;
        for (int i = 0; i < bar.Length; i++)
        {
            pos.x += 0.3f;
            GameObject go = Instantiate(barPiece, pos, Quaternion.identity) as GameObject;
            go.transform.parent = transform;
            bar[i] = go.GetComponent<SpriteRenderer>();
            bar[i].GetComponent<Renderer>().enabled = false;
        }
    }

	/// <summary>
	/// Shows value + extra segments, the base ones white and the bonus ones in extraCol. For
	/// example, value 3 and extra 2 light five segments, the last two tinted. The sum must stay
	/// within ten.
	/// </summary>
	public void SetStats(int value, int extra)
    {
        for (int i = 0; i < bar.Length; i++)
        {
            // Resets every segment first so that a smaller total hides the leftovers.
            bar[i].color = Color.white;
            bar[i].GetComponent<Renderer>().enabled = false;
        }
        for (int i = 0; i < value + extra; i++)
        {
            bar[i].GetComponent<Renderer>().enabled = true;
            if (i > value - 1)
            {
                bar[i].color = extraCol;
            }
        }
    }
}
