/*
 * Runs a 5×5 sliding-tile puzzle. Tiles are children of btnRoot named by tile number, and slot
 * positions are children of posRoot named 1 to 25. list holds the current layout loaded from
 * startv, and the posRoot child named noneNumb doubles as the marker where the empty cell is
 * drawn. Click1 slides a tile into an adjacent empty cell through move1, then check compares list
 * with the solved order in btnList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class WuGongGe : baseGuizi
{
    private int[,] btnList;
    private int[,] list;
    private Transform btnRoot;
    private Transform PosRoot;
    private bool isOver;
    private bool isInit;
    public int noneNumb;
    /// <summary>
    /// Starting layout in row-major order; init reads 25 entries from it.
    /// </summary>
    public int[] startv;
    private Vector3 oldPos = new Vector3();
    void Start()
    {
        if (noneNumb ==0)
        {
            noneNumb = 25;
        }
        btnList = new int[,]
        {
            {1,2,3,4,5},
            {6,7,8,9,10},
            {11,12,13,14,15},
            {16,17,18,19,20},
            {21,22,23,24,25}, 
        };
        list = new int[,]
        {
           {1,7,4,5,9},
            {12,3,2,8,15},
            {6,11,18,14,20},
            {21,16,13,17,25}, 
            {22,23,19,24,10},
        };
        btnRoot = transform.Find("btnRoot");
        PosRoot = transform.Find("posRoot");
        // Saves the marker's home position so init can restore it before using it again as a
        // normal slot position.
        oldPos = PosRoot.Find(noneNumb + string.Empty).localPosition;
        init();
    }
    private void OnEnable()
    {
        base.OnEnable();
        // OnEnable runs before Start on the first enable, while isInit is false and the roots are
        // unset. Start does the first init, and later enables restart the puzzle.
        if (isInit)
        {
            init();
        }
    }

    private void init()
    {
        list = new int[,]
        {
           {1,7,4,5,9},
            {12,3,2,8,15},
            {6,11,18,14,20},
            {21,16,13,17,25}, 
            {22,23,19,24,10},
        };

        PosRoot.Find(noneNumb + string.Empty).localPosition = oldPos;
        isOver = false;
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                list[i, j] = startv[i * 5 + j];
            }
            
        }
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // Tile list[i,j] goes to slot i*5 + j + 1; for example, the value at row 2, column
                // 3 lands on slot 14.
                btnRoot.Find(list[i, j] + string.Empty).localPosition = PosRoot.Find((i * 5 + j + 1) + string.Empty).localPosition;
            }
        }
        isInit = true;
        int n =getIndexNumb(noneNumb) ;
        if (n ==-1)
        {
            return;
        }
        // Moves the marker to the empty cell's slot. With noneNumb 25 at index 13, it goes to slot
        // 14's position; if noneNumb is absent from startv, the marker stays home.
        PosRoot.Find(noneNumb + string.Empty).localPosition = PosRoot.Find((n + 1) + string.Empty).localPosition; 
    }

    private int getIndexNumb(int numb)
    {

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (list[i,j]==numb)
                {
                    return i*5 + j;
                }
            }
        }
        return -1;
    }

    private bool isInList(int numb)
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (list[i, j] == numb)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private int[] GetIndex(int numb)
    {

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (list[i,j]==numb)
                {
                    return new[] {i,j};
                }
            }
        }
        print(125125125);
        return null;
    }

    public void Click1(GameObject go)
    {
        if (isOver)
        {
            return;
        }
        int n = int.Parse(go.name);
        int[] start = GetIndex(n);
        if (start==null)
        {
            return;
        }
        // Neighbours are tried left, right, up, then down, and only a tile next to the empty cell
        // moves; any other click does nothing.
        if (start[1]-1>=0 && list[start[0], start[1] - 1]==noneNumb)
        {
            move1(go.transform,start, new int[] {start[0], start[1] - 1});
        }
        else if (start[1]+1<5 && list[start[0], start[1] + 1] == noneNumb)
        {
            move1(go.transform, start, new int[] { start[0], start[1] + 1 });
        }
        else if (start[0] - 1>=0 && list[start[0]-1, start[1]] == noneNumb)
        {
            move1(go.transform, start, new int[] { start[0] - 1, start[1] });
        }
        else if (start[0] + 1<5 && list[start[0]+1, start[1]] == noneNumb)
        {
            move1(go.transform, start, new int[] { start[0]+1, start[1] });
        }
    }

    private void move1(Transform tr,int[] start, int[] target)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Completing any running tween first makes localPosition the tile's resting spot, so the
        // marker receives a real cell position.
        tr.DOKill(true);
        Vector3 v =tr.localPosition;
        tr.DOLocalMove(PosRoot.Find(list[target[0], target[1]] + string.Empty).localPosition,0.3f);
        // list[target] is noneNumb here, so this finds the marker: the tile tweens to it and the
        // marker takes the tile's old spot.
        PosRoot.Find(list[target[0], target[1]] + string.Empty).localPosition = v;
        list[start[0], start[1]] = noneNumb;
        list[target[0], target[1]] = int.Parse(tr.name);
        check();
    }

    private void check()
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (list[i,j] != btnList[i, j])
                {
                    return;
                }
            }
        }
        isOver = true;
        onOpen();
        print("成功");
    }

    int GetIndex(int key, ArrayList ar)
    {
        for (int i = 0; i < ar.Count; i++)
        {
            if (key == (int)ar[i])
            {
                return i;
            }
        }
        return -1;
    }

    public ArrayList RandomSort(ArrayList array)
    {
        int count = array.Count;
        List<int> randoms = new List<int>();
        ArrayList items = new ArrayList();
        System.Random rd = new System.Random();
        int i = 0;
        while (randoms.Count < count)
        {
            int index = rd.Next(0, count);
            if (!randoms.Contains(index))
            {
                randoms.Add(index);
                items.Add(array[index]);
                i++;
            }
        }
        // A shuffle that fails the parity test is reshuffled recursively until one passes.
        if (canPass(items))
        {
            return items;
        }
        return RandomSort(items);
    }
    /// <summary>
    /// Counts the earlier entries smaller than the one at index, skipping noneNumb. Over 24 tiles,
    /// the summed counts equal 276 minus the inversion count, and 276 is even, so the sum has the
    /// same parity as the inversions.
    /// </summary>
    private int GetLessSelfCount(int index, ArrayList newlist)
    {
        int num = (int)newlist[index];
        if (num == noneNumb)
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < index; i++)
        {
            if ((int)newlist[i] < num && noneNumb != (int)newlist[i])
                count++;
        }
        print("count====" + count);
        return count;
    }
    private bool canPass(ArrayList newlist)
    { //newlist为排列好的数组列表
        int all = 0;
        for (int i = 0; i < newlist.Count; i++)
        {
            all += GetLessSelfCount(i, newlist);
        }
        print("all====" + all);
        // On an odd-width board like this one, an even inversion count is the known condition for
        // the sorted layout to be reachable.
        if (all % 2 == 0) return true;
        return false;
    }
}
