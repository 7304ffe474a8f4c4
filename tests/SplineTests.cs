/*
 * Checks the Bezier helpers and the components built on them. Bezier's static functions give
 * points and derivatives on quadratic and cubic curves, and BezierCurve and BezierSpline apply
 * their transform to them. The spline maps one time from 0 to 1 across all its curves and can
 * loop, measure itself and space times evenly, while the decorator and walker place objects along
 * it. As the asserted points show, a test spline runs straight along x from 1 to 4, and each added
 * curve reaches 3 further.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SplineTests
{
    /// <summary>
    /// Reset gives one curve and each AddCurve adds three control points, so n curves have 3n+1
    /// control points.
    /// </summary>
    static BezierSpline StraightSpline( int curves )
    {
        BezierSpline spline = new GameObject( "Spline" ).AddComponent<BezierSpline>();
        spline.Reset();
        for( int i = 1; i < curves; i++ )
        {
            spline.AddCurve();
        }
        return spline;
    }

    [Fact]
    public void BezierMathWeighsTheControlPointsAndClampsT()
    {
        // At t=0.5 the cubic weights are 1/8, 3/8, 3/8 and 1/8, giving (3,0,0)+(0,3,0)+(1,1,1) =
        // (4,4,1).
        TestScene.Near( new Vector3( 4, 4, 1 ), Bezier.GetPoint( Vector3.zero, new Vector3( 8, 0, 0 ), new Vector3( 0, 8, 0 ), new Vector3( 8, 8, 8 ), 0.5f ));
        // t=−1 is clamped to 0, where the derivative is 3(p1−p0) = (3,0,0).
        TestScene.Near( new Vector3( 3, 0, 0 ), Bezier.GetFirstDerivative( Vector3.zero, Vector3.right, Vector3.right, Vector3.right, -1f ));
        // The quadratic point at t=2 is clamped to the end point (1,1,0).
        TestScene.Near( new Vector3( 1, 1, 0 ), Bezier.GetPoint( Vector3.zero, Vector3.right, new Vector3( 1, 1, 0 ), 2f ));
        // The quadratic derivative 2((1−t)(p1−p0)+t(p2−p1)) is taken at t=2 as given:
        // 2(−(1,0,0)+2(0,1,0)) = (−2,4,0).
        TestScene.Near( new Vector3( -2, 4, 0 ), Bezier.GetFirstDerivative( Vector3.zero, Vector3.right, new Vector3( 1, 1, 0 ), 2f ));
    }

    [Fact]
    public void BezierCurveIsPlacedByItsTransform()
    {
        BezierCurve curve = new GameObject( "Curve" ).AddComponent<BezierCurve>();
        curve.Reset();
        curve.transform.position = new Vector3( 0, 5, 0 );
        curve.transform.localScale = new Vector3( 2, 2, 2 );

        TestScene.Near( new Vector3( 2, 5, 0 ), curve.GetPoint( 0f ));
        // The velocity is scaled by 2 but not moved by the position, so a rate of 3 per unit of t
        // becomes 6.
        TestScene.Near( new Vector3( 6, 0, 0 ), curve.GetVelocity( 0.5f ));
        TestScene.Near( Vector3.right, curve.GetDirection( 0.5f ));
    }

    [Fact]
    public void SplineMapsTimeOntoItsCurves()
    {
        BezierSpline spline = StraightSpline( 2 );

        Assert.Equal( 7, spline.ControlPointCount );
        Assert.Equal( 2, spline.CurveCount );
        // Halfway in time is the end of the first curve, x=4, and t=3 is clamped to the end.
        TestScene.Near( new Vector3( 4, 0, 0 ), spline.GetPoint( 0.5f ));
        TestScene.Near( new Vector3( 7, 0, 0 ), spline.GetPoint( 1f ));
        TestScene.Near( new Vector3( 7, 0, 0 ), spline.GetPoint( 3f ));
        // The points on the last curve are 1 apart, so the derivative there is 3.
        TestScene.Near( new Vector3( 3, 0, 0 ), spline.GetVelocity( 1f ));
        Assert.Equal( 1f, spline.GetZSmoothedDirection( 0.5f ).y );
    }

    [Fact]
    public void LoopClosesTheSpline()
    {
        BezierSpline spline = StraightSpline( 2 );
        spline.SetControlPoint( 0, new Vector3( 0, 3, 0 ));

        spline.Loop = true;
        // With Loop on, the last point joins the first, so t=0 and t=1 meet.
        TestScene.Near( spline.GetPoint( 0f ), spline.GetPoint( 1f ));

        spline.AddCurve();
        // A curve added to a looped spline ends on control point 9, which is tied to point 0.
        TestScene.Near( new Vector3( 0, 3, 0 ), spline.GetControlPoint( 9 ));
    }

    [Fact]
    public void SplineMeasuresItsLengthAndSpacesTimesEvenly()
    {
        BezierSpline spline = StraightSpline( 2 );

        // A straight spline from x=1 to x=7 measures 6.
        Assert.Equal( 6f, spline.EstimateLengthNoStateUpdate(), 3 );
        List<float> times = spline.GetEvenlySpacedTimes( 2 );
        Assert.Equal( 1f, times.Last() );
        for( int i = 1; i < times.Count - 1; i++ )
        {
            // Neighbouring times sit 0.5 apart, within 2.5%. The last pair, whose interval ends at
            // exactly 1, is left out.
            Assert.InRange( Vector3.Distance( spline.GetPoint( times[i] ), spline.GetPoint( times[i - 1] )), 0.4875f, 0.5125f );
        }
    }

    [Fact]
    public void TooCloseDirectionsAreFoundOnAStraightSplineOnly()
    {
        BezierSpline straight = StraightSpline( 1 );
        BezierSpline bent = StraightSpline( 1 );
        bent.SetControlPoint( 1, new Vector3( 0, 3, 0 ));
        bent.SetControlPoint( 2, new Vector3( 4, 3, 0 ));
        bent.SetControlPoint( 3, new Vector3( 4, 0, 0 ));

        // Every direction on the straight curve is the same, so it reports directions that are too
        // close. The arch that rises to y=3 and comes back does not.
        Assert.True( straight.SplineHasTooCloseDirections( 0.1f, 1f ));
        Assert.False( bent.SplineHasTooCloseDirections( 0.1f, 1f ));
    }

    [Fact]
    public void DecoratorPlacesCopiesAlongTheSpline()
    {
        BezierSpline spline = StraightSpline( 1 );
        Transform item = new GameObject( "Item" ).transform;
        GameObject decorated = new GameObject( "Decorator" );
        decorated.SetActive( false );
        SplineDecorator decorator = decorated.AddComponent<SplineDecorator>();
        decorator.spline = spline;
        decorator.frequency = 1;
        decorator.lookForward = true;
        decorator.items = new[] { item, item, item };

        decorated.SetActive( true );

        // Frequency 1 with three items makes three copies. Without a loop they sit at t=0, 0.5 and
        // 1, which is x of 1, 2.5 and 4.
        Assert.Equal( 3, decorated.transform.childCount );
        TestScene.Near( new Vector3( 2.5f, 0, 0 ), decorated.transform.GetChild( 1 ).position );
        TestScene.Near( new Vector3( 4, 0, 0 ), decorated.transform.GetChild( 2 ).position );
        // lookForward turns each copy along the spline.
        TestScene.Near( Vector3.right, decorated.transform.GetChild( 2 ).forward );
    }

    [Theory]
    [InlineData( SplineWalkerMode.Once, 1.5f, 4f )]
    [InlineData( SplineWalkerMode.Loop, 1.2f, 1.6f )]
    [InlineData( SplineWalkerMode.PingPong, 1.2f, 3.4f )]
    [InlineData( SplineWalkerMode.PingPong, 2.3f, 1.9f )]
    public void WalkerFollowsItsMode( SplineWalkerMode mode, float seconds, float x )
    {
        EngineHost.ClearScene();
        SplineWalker walker = new GameObject( "Walker" ).AddComponent<SplineWalker>();
        walker.spline = StraightSpline( 1 );
        walker.duration = 1f;
        walker.mode = mode;
        walker.lookForward = true;

        Scene.Wait( seconds );

        TestScene.Near( new Vector3( x, 0, 0 ), walker.transform.position );
        // The walker faces +x even while a ping-pong walk is heading back.
        TestScene.Near( Vector3.right, walker.transform.forward );
    }
}
