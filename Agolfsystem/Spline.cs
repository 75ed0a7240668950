/*
 * Keeps an ordered list of bend points and edits it from mouse positions, with a 30-pixel
 * tolerance on each axis. UpdateCorners either moves an existing nearby point to the mouse or
 * appends a new one. MoveTo drags the whole set by the offset between the mouse and the first
 * nearby point.
 */
using System;
using System.Drawing;

namespace Agolfsystem
{
    /// <summary>
    /// グラップリングを折りたたんで座標管理するクラス
    /// </summary>
    public class Spline
    {
        /// <summary>
        /// グラップリングの座標達
        /// </summary>
        public Point[] Corners { get; private set; }

        /// <summary>
        /// 何ピクセル違いまで誤差認めるか
        /// </summary>
        public int EpsilonNear { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="location">座標</param>
        public Spline(Point location)
        {
            Corners = new Point[0];
            EpsilonNear = 30;
            UpdateCorners(location);
        }
        /// <summary>
        /// グラップリングを伸ばす
        /// </summary>
        /// <param name="location">座標。誤差の大きさはEpsilonNear</param>
        public void UpdateCorners(Point location)
        {
            // Only the first point within range is replaced; e.g. with (10,10) stored, (35,20)
            // replaces it, but (50,10) is 40 away on X and is appended.
            for (int i = 0; i < Corners.Length; i++) //既存の屈折座標のいずれかに位置が重なっている場合、その座標を変更
            {
                if (
                    Math.Abs(location.X - Corners[i].X) <= EpsilonNear &&
                    Math.Abs(location.Y - Corners[i].Y) <= EpsilonNear)
                {
                    //折れ係数と比較した結果、
                    //移動したかった場所に
                    //配列の値が見つかった時、当てはまっていた配列の値を変える
                    Corners[i] = location; return;
                }
            }
            // Appending allocates a new array one longer and swaps the property's reference, so a
            // Corners array read earlier does not see the new point.
            Point[] newCorners = new Point[Corners.Length + 1];

            //位置が折れ係数内の位置と重なっていない場合、折れ係数を新規作成して配列に加える
            for (int i = 0; i < Corners.Length; i++)
            {
                newCorners[i] = Corners[i];
            }
            //配列に加えていく
            newCorners[Corners.Length] = location;
            Corners = newCorners;
        }
        /// <summary>
        /// グラップリングを移動させる
        /// </summary>
        /// <param name="location"></param>
        public void MoveTo(Point location)
        {
            Point distance = new Point() { X = 0, Y = 0 };

             //このfor文は、前の座標と比べて移動させたい距離を求める
            //摘む（今回であれば引っ張る）位置と保存済みの座標の差から移動距離を計算し、
            //その移動距離を全ての座標に足す
            for (int i = 0; i < Corners.Length; i++) 
            {
                if (
                    Math.Abs(location.X - Corners[i].X) <= EpsilonNear &&
                    Math.Abs(location.Y - Corners[i].Y) <= EpsilonNear)
                {
                    //移動側と保存した座標の差を移動距離にする
                    distance.X = location.X - Corners[i].X;
                    distance.Y = location.Y - Corners[i].Y;
                    // The first point within range decides the offset; if no point is in range,
                    // the offset stays zero and nothing moves.
                    break;
                }
            }

            // Every point shifts by the same offset, so the spacing between bend points is kept.
            for (int i = 0; i < Corners.Length; i++)//グラップリング引っ張って移動
            {
                Corners[i].X += distance.X;
                Corners[i].Y += distance.Y;
            }
        }
    }
}
