/*
 * Drives four clock hands that each turn by a fixed step per click and tween their images to the
 * new angle. Each hand keeps its angle in an szv field: Init resets it to the start value on
 * enable, its click handler advances and wraps it, and Check then compares all four with their
 * targets before calling onOpen.
 */
using DG.Tweening;
using UnityEngine;

public class SiGeShiZhong : baseGuizi {
    [Header("初始时针的位置")]
    public float startSZ1value;
    public float startSZ2value;
    public float startSZ3value;
    public float startSZ4value;
    [Header("时针正确的位置")]
    public float endSZ1value;
    public float endSZ2value;
    public float endSZ3value;
    public float endSZ4value;
    [Header("时针每一步的角度")]
    public float SZStepValue;
    [Header("时针按钮Tra")]
    public Transform btnSZ1;
    public Transform btnSZ2;
    public Transform btnSZ3;
    public Transform btnSZ4;
    [Header("时针的图片")]
    public Transform imageSZ1;
    public Transform imageSZ2;
    public Transform imageSZ3;
    public Transform imageSZ4;
    
     /// <summary>
     /// Current angles in degrees, applied as the Z rotation of the matching image.
     /// </summary>
     public float szv1;
    public float szv2;
    public float szv3;
    public float szv4;

    void Start()
    {
        NewEventInterface.AddOnEvent(btnSZ1, SZ1Click);
        NewEventInterface.AddOnEvent(btnSZ2, SZ2Click);
        NewEventInterface.AddOnEvent(btnSZ3, SZ3Click);
        NewEventInterface.AddOnEvent(btnSZ4, SZ4Click);
    }

    private void SZ4Click(Transform go)
    {
        // Once the angle passes 358 in the step's direction it wraps to 0, the same in all four
        // handlers. With a step of 30, 330 + 30 = 360 becomes 0; a step of 0 leaves the angle
        // unchanged.
        szv4 += SZStepValue;
        if (SZStepValue<0)
        {
            if (szv4 <-358)
            {
                szv4 = 0;
            }
        }
        else if(SZStepValue>0)
        {
            if (szv4 >358)
            {
                szv4 = 0;
            }
        }
        SZ4Ani();

        Check();
    }

    private void SZ3Click(Transform go)
    {
        szv3 += SZStepValue;
        if (SZStepValue < 0)
        {
            if (szv3 < -358)
            {
                szv3 = 0;
            }
        }
        else if (SZStepValue > 0)
        {
            if (szv3 > 358)
            {
                szv3 = 0;
            }
        }
        SZ3Ani();

        Check();
    }

    private void SZ2Click(Transform go)
    {
        szv2 += SZStepValue;
        if (SZStepValue < 0)
        {
            if (szv2 < -358)
            {
                szv2 = 0;
            }
        }
        else if (SZStepValue > 0)
        {
            if (szv2 > 358)
            {
                szv2 = 0;
            }
        }
        SZ2Ani();

        Check();
    }

    private void SZ1Click(Transform go)
    {
        szv1 += SZStepValue;
        if (SZStepValue < 0)
        {
            if (szv1 < -358)
            {
                szv1 = 0;
            }
        }
        else if (SZStepValue > 0)
        {
            if (szv1 > 358)
            {
                szv1 = 0;
            }
        }
        SZ1Ani();

        Check();
    }

    private void OnEnable()
    {
        Init();
    }

    private void Init()
    {
        // This runs on every enable, so reopening restarts all hands from their start angles.
        szv1 = startSZ1value;
        szv2 = startSZ2value;
        szv3 = startSZ3value;
        szv4 = startSZ4value;
        SZ1Ani();
        SZ2Ani();
        SZ3Ani();
        SZ4Ani();
    }

    private void SZ1Ani()
    {
        // DOTween turns the image to the absolute Z angle over 0.2 s; Check reads the stored
        // angle, not the image.
        imageSZ1.DORotate(new Vector3(0, 0, szv1), 0.2f);
    }
    private void SZ2Ani()
    {
        imageSZ2.DORotate(new Vector3(0, 0, szv2), 0.2f);
    }   private void SZ3Ani()
    {
        imageSZ3.DORotate(new Vector3(0, 0, szv3), 0.2f);
    }   private void SZ4Ani()
    {
        imageSZ4.DORotate(new Vector3(0, 0, szv4), 0.2f);
    }

    private void Check()
    {
        // Signs are dropped before comparing, so a hand at -90 matches a target of 90. Each hand
        // must be within 2 degrees, and the first one outside stops the check.
        if (Mathf.Abs(Mathf.Abs(endSZ1value) - Mathf.Abs(szv1)) > 2)
        {
            return;
        }
        if (Mathf.Abs(Mathf.Abs(endSZ2value)- Mathf.Abs(szv2)) >2)
        {
            return;
        }
        if (Mathf.Abs(Mathf.Abs(endSZ3value) - Mathf.Abs(szv3)) >2)
        {
            return;
        }
        if (Mathf.Abs(Mathf.Abs(endSZ4value) - Mathf.Abs(szv4)) > 2)
        {
            return;
        }
        onOpen();
        print("成功");
    }
}
