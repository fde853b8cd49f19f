/*
 * Lays out a 10-by-10 board of numbered copies of Cell under parent, stepping XDiff sideways
 * within a row and XDiff upward between rows. Row direction alternates, so the numbering snakes:
 * even rows run one way, odd rows run back, and each new row starts directly above the last cell
 * of the row before.
 */
using System.Collections.Generic;
using UnityEngine;

public class Grid_generate : MonoBehaviour
{

    public List<GameObject> gridlist;
    public GameObject Cell;
    public GameObject parent;
    public float XDiff;
    private float Xpos;
    private float Ypos;



    // Use this for initialization
    void Start ()
    {
        gridlist = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                // Skipping the shift on the first cell of each row keeps Xpos where the previous
                // row ended. For example, cell 10 ends row 0 at 9*XDiff, and cell 11 starts row 1
                // at that same spot.
                if (j != 0)
                {
                    if (i % 2 == 0) Xpos += XDiff;
                    else Xpos -= XDiff;
                }
                GameObject cell = Instantiate(Cell, new Vector3(Cell.transform.position.x + Xpos, Cell.transform.position.y + Ypos, Cell.transform.position.z), Quaternion.identity);
                // The label counts from 1 across the whole board: i=2, j=4 gives 4+1+20 = 25.
                cell.transform.GetChild(0).GetComponent<TextMesh>().text = string.Empty + (j + 1 + (i * 10));
                if (j % 2 == 0)
                {
                    cell.GetComponent<SpriteRenderer>().color = Color.yellow;
                }
                cell.transform.parent = parent.transform;
                cell.SetActive(true);
                gridlist.Add(cell);
            }
            // Ypos is never reset, so row i sits i*XDiff above the template.
            Ypos += XDiff;
        }

    }
}
