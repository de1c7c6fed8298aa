/*
 * Lets the player swap neighbouring digits in a string. v starts from nowv on enable, each button
 * i shows the child whose 1-based number is the digit v[i], and onOpen is called once v equals
 * ansv.
 */
using UnityEngine;

public class XiangLingJiaoHuan : baseGuizi
{
    public Transform[] btns;
    public Transform[] selectks;
    private Transform selectTr;
    public string nowv;
    public string ansv;
    public string v;

    void Start()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click1);
        }
    }

    private void OnEnable()
    {
        v = nowv;
        UpdateImage();
    }

    /// <summary>
    /// The first click selects a button and shows its frame. The second click swaps only when the
    /// two 1-based names differ by 1; for example, "1324" with buttons 2 and 3 becomes "1234".
    /// Either way the selection is cleared, so clicking the same or a distant button just
    /// deselects.
    /// </summary>
    private void Click1(Transform tr)
    {
        if (selectTr ==null)
        {
            selectTr = tr;
            selectks[int.Parse(tr.name)-1].gameObject.SetActive(true);
        }
        else
        {
            int n1 = int.Parse(selectTr.name);
            int n2 = int.Parse(tr.name);
            if (Mathf.Abs(n1 - n2)==1)
            {
                print("交换");
                char[] result = v.ToCharArray();
                char temp = result[n1 - 1];
                result[n1 - 1] = result[n2 - 1];
                result[n2 - 1] = temp;
                v = new string(result);
                print(v);
                selectks[int.Parse(selectTr.name) - 1].gameObject.SetActive(false);
                UpdateImage();
                Check();
            }
            selectks[int.Parse(selectTr.name) - 1].gameObject.SetActive(false);
            selectTr = null;
        }
    }

    private void UpdateImage()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            for (int j = 0; j < btns[i].childCount; j++)
            {
                btns[i].GetChild(j).gameObject.SetActive(false);
            }
            btns[i].GetChild(int.Parse(v[i].ToString())-1).gameObject.SetActive(true);
        }
    }

    private void Check()
    {

        if (v == ansv)
        {
            print("成功");
            onOpen();
        }
    }

}
