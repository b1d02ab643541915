/*
 * Checks Bezier sampling and rotation angles from BezierUtils, and the reuse, trimming and
 * rejection rules of ObjectPool.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UtilsTests
{
    static void Near(Vector3 expected, Vector3 actual)
    {
        // Compares by distance, so components may differ slightly as long as the total error stays
        // below 1e-4.
        Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected + " got " + actual);
    }

    [Fact]
    public void BeizerListTakesTheProportionOfTheCurveAtEachAlignment()
    {
        Vector3 p0 = new Vector3(0, 0, 0), p1 = new Vector3(1, 2, 0), p2 = new Vector3(2, 0, 0);
        // B(t) = (1-t)^2 p0 + 2t(1-t) p1 + t^2 p2
        System.Func<float, Vector3> curve = t => (1 - t) * (1 - t) * p0 + 2 * t * (1 - t) * p1 + t * t * p2;
        BezierUtils utils = BezierUtils.Get();

        // Alignment 0 centres the sampled span: three points over half the curve are spaced 0.5/2
        // = 0.25 apart around t = 0.5, giving 0.25, 0.5 and 0.75.
        Vector3[] centred = utils.GetBeizerList(p0, p1, p2, 3, 0.5f, 0);
        Near(curve(0.25f), centred[0]);
        Near(curve(0.5f), centred[1]);
        Near(curve(0.75f), centred[2]);

        // Left takes the start of the curve, right its end.
        Vector3[] left = utils.GetBeizerList(p0, p1, p2, 2, 0.5f, 1);
        Near(curve(0f), left[0]);
        Near(curve(0.5f), left[1]);

        Vector3[] right = utils.GetBeizerList(p0, p1, p2, 2, 0.5f, 2);
        Near(curve(0.5f), right[0]);
        Near(curve(1f), right[1]);
    }

    [Fact]
    public void RotateAngleIsSignedBySide()
    {
        Vector3 up = new Vector3(0, 1, 0);
        // A point on the -x side of the origin about the up axis gives +90 degrees and one on the
        // +x side gives -90, checked to three decimal places.
        Assert.Equal(90f, BezierUtils.Get().GetRotateAngle(new Vector3(-1, 0, 0), Vector3.zero, up), 3);
        Assert.Equal(-90f, BezierUtils.Get().GetRotateAngle(new Vector3(1, 0, 0), Vector3.zero, up), 3);
    }

    class Item
    {
    }

    [Fact]
    public void ObjectPoolReusesFreedObjectsAndTrimsPastItsMaximum()
    {
        List<Item> destroyed = new List<Item>();
        ObjectPool<Item> pool = new ObjectPool<Item>(null, null, item => destroyed.Add(item));
        // Starts empty, with a maximum of 3 and a release count of 1.
        pool.Initialize(0, 3, 1);

        Item first = pool.GetObject();
        pool.FreeObject(first);
        Assert.Same(first, pool.GetObject());

        Item[] items = { new Item(), new Item(), new Item(), new Item() };
        foreach (Item item in items)
        {
            pool.FreeObject(item);
        }
        // The fourth free passes the maximum of 3: release count + 1 objects go from the top.
        Assert.Equal(new[] { items[2], items[3] }, destroyed);
        // Of the four freed items, items 2 and 3 were destroyed, and the pool hands out the most
        // recently freed survivor first.
        Assert.Same(items[1], pool.GetObject());
    }

    [Fact]
    public void ObjectPoolLeavesOutObjectsTheCreateHandlerRejects()
    {
        ObjectPool<Item> pool = new ObjectPool<Item>(null, item => false);
        pool.Initialize(2);
        // Both objects the create handler rejects are left out, so the empty pool returns null.
        Assert.Null(pool.GetObject());
    }
}
