/*
 * Keeps the corners of a rectangle, its left and right edge midpoints and a reference point in
 * CenterPoint, and changes them from mouse positions. The constructor lays the box out from
 * EpsilonNear. MoveTo then resizes the box evenly when the mouse is near an edge midpoint, or
 * otherwise slides the whole box. Each change ends by recomputing the midpoints, which MoveTo's
 * grab tests read.
 */
using System;
using System.Drawing;

namespace Agolfsystem
{
    public class Sway
    {

        /// <summary>
        /// 左上の座標
        /// </summary>
        public Point UpperLeftPoint
        {
            get;
            set;
        }

        /// <summary>
        /// 左下
        /// </summary>
        public Point LowLeftPoint
        {
            get;
            set;
        }

        /// <summary>
        /// 右上
        /// </summary>
        public Point UpperRightPoint
        {
            get;
            set;
        }
        /// <summary>
        /// 右下
        /// </summary>
        public Point LowRightPoint
        {
            get;
            set;
        }
        /// <summary>
        /// 中央の座標
        /// </summary>
        public Point CenterPoint { get; set; }
        /// <summary>
        /// 左中央
        /// </summary>
        public Point LeftCenterPoint { get; set; }
        /// <summary>
        /// 右中央
        /// </summary>
        public Point RightCenterPoint { get; set; }
        /// <summary>
        /// このサイズ以下は誤差
        /// </summary>
        public int EpsilonNear
        {
            get;
            set;
        }
        /// <summary>
        /// 初期位置の指定
        /// </summary>
        /// <param name="centerPoint"></param>
        private void MoveToStartPosition(Point centerPoint)
        {
            // EpsilonNear is both the grab radius in MoveTo and the unit of the starting shape;
            // changing it later alters only the grab radius.
            EpsilonNear = 55;
            

            //左上
            this.CenterPoint = centerPoint;

            // With centerPoint (100,100) and integer division (55/3=18, 55/2=27, 55*3.5 truncated
            // to 192), the corners start at (82,127), (82,292), (173,127) and (173,292).
            this.UpperLeftPoint = new Point(centerPoint.X - EpsilonNear / 3, centerPoint.Y + EpsilonNear / 2);
            this.LowLeftPoint = new Point(centerPoint.X - EpsilonNear / 3, (int)(centerPoint.Y + EpsilonNear * 3.5));
            this.UpperRightPoint = new Point(centerPoint.X + EpsilonNear / 3 + EpsilonNear, centerPoint.Y + EpsilonNear / 2);
            this.LowRightPoint = new Point(centerPoint.X + EpsilonNear / 3 + EpsilonNear, (int)(centerPoint.Y + EpsilonNear * 3.5));


            // Shifts the box by (-27,-27) and gives the midpoints their first values; for
            // (100,100) this yields UpperLeftPoint (55,100), LeftCenterPoint (54,182),
            // RightCenterPoint (145,182) and CenterPoint (73,73).
            MoveToWithCorrection(centerPoint, true);

        }
        /// <summary>
        /// 初期状態のスイング
        /// </summary>
        /// <param name="centerPoint">スイング検知の開始位置</param>
        public Sway(Point centerPoint)
        {
            MoveToStartPosition(centerPoint);
        }



        /// <summary>
        /// 高体右移動距離右に移動
        /// </summary>
        /// <param name="location"></param>
        public void MoveTo(Point location)
        {
            int sideDistance;
            int wideDistance;

            #region 左を押す
            //左移動した場合、左移動の一定範囲に入ったら、左肩をフォーカスすして、左肩だけ移動させられる
            //左肩を拡大後にしたマウスを引っ張れば左肩の大きさが変えられる
            if (Math.Abs(location.X - LeftCenterPoint.X) <= EpsilonNear)
            {
                // The left-edge test runs first, so it wins when both midpoints are within range.
                if (Math.Abs(location.Y - LeftCenterPoint.Y) <= EpsilonNear)
                {
                    //左
                    sideDistance = UpperLeftPoint.X - location.X;

                    // Left corners go to the mouse X and right corners move the other way by the
                    // same amount, which resizes the box about its middle; e.g. edges 55 and 146
                    // with mouse X 45 give sideDistance 10 and edges 45 and 156.
                    UpperLeftPoint = new Point(UpperLeftPoint.X - sideDistance, UpperLeftPoint.Y);
                    LowLeftPoint = new Point(LowLeftPoint.X - sideDistance, LowLeftPoint.Y);
                    UpperRightPoint = new Point(UpperRightPoint.X + sideDistance, UpperRightPoint.Y);
                    LowRightPoint = new Point(LowRightPoint.X + sideDistance, LowRightPoint.Y);





                    LeftCenterPoint = new Point(UpperLeftPoint.X - 1, UpperLeftPoint.Y + (LowLeftPoint.Y - UpperLeftPoint.Y) / 2);
                    RightCenterPoint = new Point(UpperRightPoint.X - 1, UpperRightPoint.Y + (LowRightPoint.Y - UpperRightPoint.Y) / 2);
                    return;
                }
            }
                    #endregion
            if (Math.Abs(RightCenterPoint.X - location.X) <= EpsilonNear)
            {
                if (Math.Abs(RightCenterPoint.Y - location.Y) <= EpsilonNear)
                {
                    // Positive when the mouse is left of the right edge, drawing both edges
                    // inward; a mouse right of the edge gives a negative value and widens both
                    // sides. CenterPoint is left unchanged by either edge drag.
                    wideDistance = UpperRightPoint.X - location.X;
                    //右



                    UpperLeftPoint = new Point(UpperLeftPoint.X + wideDistance, UpperLeftPoint.Y);
                    LowLeftPoint = new Point(LowLeftPoint.X + wideDistance, LowLeftPoint.Y);
                    UpperRightPoint = new Point(UpperRightPoint.X - wideDistance, UpperRightPoint.Y);
                    LowRightPoint = new Point(LowRightPoint.X - wideDistance, LowRightPoint.Y);





                    LeftCenterPoint = new Point(UpperLeftPoint.X - 1, UpperLeftPoint.Y + (LowLeftPoint.Y - UpperLeftPoint.Y) / 2);
                    RightCenterPoint = new Point(UpperRightPoint.X - 1, UpperRightPoint.Y + (LowRightPoint.Y - UpperRightPoint.Y) / 2);
                    return;
                }



            }

            //通常移動


            //左肩
            MoveToWithCorrection(location, false);
            //右腕
            MoveToWithCorrection(location, true);

        }
        
        /// <summary>
        /// 指定のポイントに補正を効かせて移動させる
        /// </summary>
        /// <param name="location"></param>
        /// <param name="correct"></param>
        private void MoveToWithCorrection(Point location, bool correct)
        {
            // A plain MoveTo calls this twice: the uncorrected pass puts CenterPoint on the mouse,
            // and the corrected pass shifts everything by (-27,-27), so CenterPoint ends 27 pixels
            // up and left of the mouse.
            if (correct)
            {

                location = new Point(location.X - EpsilonNear / 2, location.Y - EpsilonNear / 2);
            }

            // All corners shift by the same difference from the old CenterPoint, which keeps size
            // and shape; e.g. CenterPoint (73,73) and location (200,150) move each corner by
            // (127,77).
            UpperLeftPoint = new Point(UpperLeftPoint.X + (location.X - this.CenterPoint.X), UpperLeftPoint.Y + (location.Y - this.CenterPoint.Y));
            LowLeftPoint = new Point(LowLeftPoint.X + (location.X - this.CenterPoint.X), LowLeftPoint.Y + (location.Y - this.CenterPoint.Y));
            UpperRightPoint = new Point(UpperRightPoint.X + (location.X - this.CenterPoint.X), UpperRightPoint.Y + (location.Y - this.CenterPoint.Y));
            LowRightPoint = new Point(LowRightPoint.X + (location.X - this.CenterPoint.X), LowRightPoint.Y + (location.Y - this.CenterPoint.Y));




            LeftCenterPoint = new Point(UpperLeftPoint.X - 1, UpperLeftPoint.Y + (LowLeftPoint.Y - UpperLeftPoint.Y) / 2);
            RightCenterPoint = new Point(UpperRightPoint.X - 1, UpperRightPoint.Y + (LowRightPoint.Y - UpperRightPoint.Y) / 2);
            // Updated last because the corner shifts above measure from the old CenterPoint.
            this.CenterPoint = location;



        }
    }
}
