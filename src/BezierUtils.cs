/*
 * Samples points on a quadratic Bezier curve and measures signed angles around a centre point,
 * through one lazily created shared instance.
 */
using UnityEngine;

using XLua;


using DG.Tweening;
[LuaCallCSharp]
public class BezierUtils {

    private static object s_SingletonLock = new object();

    private static BezierUtils s_Singleton;

    public static BezierUtils Get()
    {
        // The lock and the second null check keep threads that arrive together from creating two
        // instances.
        if (s_Singleton == null)
        {
            lock (s_SingletonLock)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = new BezierUtils();
                }
            }
        }
        return s_Singleton;
    }

    /**
     * 获取贝塞尔曲线数组
     * startPoint 起点
     * controlPoint 控制点
     * endPoint 终点
     * segmentNum 线段总个数
     * proportion 占整个贝塞尔曲线的比例
     * alignType 
     *         0 - - 占比贝塞尔曲线靠中
     *         1 - - 占比贝塞尔曲线靠左
     *         2 - - 占比贝塞尔曲线靠右
     */
    public Vector3[] GetBeizerList(Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint, int segmentNum, float proportion, int alignType = 0)
    {
        Vector3[] path = new Vector3[segmentNum];
        float t = 0;
        if (alignType == 0)
        {
            // The sampled span of t starts at this offset. With proportion 0.5, alignType 0 and
            // segmentNum 3, t takes 0.25, 0.5 and 0.75. A single segment gives only the start
            // point, and zero segments give an empty array.
            t = (1 - proportion) * 0.5f;
        }
        else if (alignType == 1)
        {
            // Any alignType other than 0, 1 or 2 also keeps t at 0, the same as left alignment.
            t = 0;
        }
        else if (alignType == 2)
        {
            t = 1 - proportion;
        }

        float addNum = (segmentNum > 1 ? proportion / (segmentNum - 1) : 0);
        // Doubling the control point once here supplies the 2 of the 2ut term in u²P0 + 2utP1 +
        // t²P2.
        controlPoint *= 2;
        for (int i = 0; i < segmentNum; i++)
        {
            /** 贝塞尔曲线*/
            float u = 1 - t;
            Vector3 Point = u * u * startPoint;

            Point += u * t * controlPoint;
            Point += t * t * endPoint;
            path[i] = Point;
            t += addNum;
        }
        return path;
    }



    /**
     * 获取旋转角度
     */
    public float GetRotateAngle(Vector3 position, Vector3 center, Vector3 up)
    {
        Vector3 point = position - center;

        //计算点的方向是否是正方向
        Vector3 cross = Vector3.Cross(up, point);
        var angle = Vector3.Angle(up, point);
        // Vector3.Angle runs from 0 to 180, and the sign comes from the z of the cross product.
        // With up (0,1,0), a point at (1,0,0) gives -90 and one at (-1,0,0) gives 90.
        return cross.z >= 0 ? angle : -angle;
    }
}
