/*
 * Runs a 5×5 lights-out puzzle. Each click toggles a cell and its orthogonal neighbours, redraws
 * the marks and compares the state with an answer pattern. The state is five row arrays that Init
 * rebuilds and nowss indexes by row, so Click1 writes through nowss while UpdateImage and Check
 * read the row fields directly. Enabling the object or pressing czbtn resets every cell to off.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShiZiLiangDeng : baseGuizi
{
    /// <summary>
    /// Needs 25 buttons in row-major order, each named by its own index 0 to 24 and holding its
    /// mark as child 0.
    /// </summary>
    public Transform[] btns;
    public Transform czbtn;

    public int[] ans0;
    public int[] ans1;
    public int[] ans2;
    public int[] ans3;
    public int[] ans4;

    public List<int[]> anss = new List<int[]>();
    public int[] nows0;
    public int[] nows1;
    public int[] nows2;
    public int[] nows3;
    public int[] nows4;
    public List<int[]> nowss = new List<int[]>();


    private void OnEnable()
    {
        Init();
        UpdateImage();
    }

    private void Init()
    {
        anss.Add(ans0);
        anss.Add(ans1);
        anss.Add(ans2);
        anss.Add(ans3);
        anss.Add(ans4);

        // Cells start at -1 (unlit) and a toggle multiplies by -1, so a cell only ever holds -1 or
        // 1; answer entries must use the same two values to match.
        nows0 = new int[]{ -1, -1, -1, -1, -1 };
        nows1 = new int[] {-1, -1, -1, -1, -1};
        nows2 = new int[] { -1, -1, -1, -1, -1 };
        nows3 = new int[] { -1, -1, -1, -1, -1 };
        nows4 = new int[] { -1, -1, -1, -1, -1 };
        // nowss is rebuilt after the new arrays exist because it holds references to them; a list
        // kept from before would send clicks to arrays that are no longer drawn or checked.
        nowss = new List<int[]>();
        nowss.Add(nows0);
        nowss.Add(nows1);
        nowss.Add(nows2);
        nowss.Add(nows3);
        nowss.Add(nows4);
    }

    void Start()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click1);
        }
        NewEventInterface.AddOnEvent(czbtn, CZ);
    }

    private void CZ(Transform go)
    {
        Init();
        UpdateImage();
    }

    private void Click1(Transform tr)
    {
        // For example n = 7 gives row 1, col 2 and flips (1,2), (0,2), (1,3), (2,2) and (1,1). The
        // bound checks below drop neighbours that fall off the board, so n = 0 flips only three
        // cells.
        int n = int.Parse(tr.name);
        int row = n/ 5;
        int col = n % 5;
        nowss[row][col] *= -1;
        if (row >0)
        {
            nowss[row - 1][col] *= -1;
        }
        if (col <4)
        {
            nowss[row][col+1] *= -1;
        }
        if (row <4)
        {
            nowss[row + 1][col] *= -1;
        }
        if (col >0)
        {
            nowss[row][col - 1] *= -1;
        }
        UpdateImage();
        Check();
    }

    private void UpdateImage()
    {
        for (int i = 0; i < 5;i++)
        {
            // Row r, column i is drawn by btns[5r + i], and its mark is shown when the value is
            // positive.
            if (nows0[i]>0)
            {
                btns[i].GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                btns[i].GetChild(0).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows1[i] > 0)
            {
                btns[5+i].GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                btns[5 + i].GetChild(0).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows2[i] > 0)
            {
                btns[10 + i].GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                btns[10 + i].GetChild(0).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows3[i] > 0)
            {
                btns[15 + i].GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                btns[15 + i].GetChild(0).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows4[i] > 0)
            {
                btns[20 + i].GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                btns[20 + i].GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    private void Check()
    {
        for (int i = 0; i < 5;i++)
        {
            // The first mismatch ends the check, so onOpen runs only when all 25 cells equal the
            // answer.
            if (nows0[i] != ans0[i])
            {
                return;

            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows1[i] != ans1[i])
            {
                return;

            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows2[i] != ans2[i])
            {
                return;

            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows3[i] != ans3[i])
            {
                return;

            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (nows4[i] != ans4[i])
            {
                return;

            }
        }
        onOpen();
        print("成功");
    }
}
