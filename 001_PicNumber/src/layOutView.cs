/*
 * Paints a schematic preview of photo print layouts on a Windows Forms control; nothing real is
 * drawn, only placeholders. LayoutType selects the arrangement. OnPaint clears the surface and
 * dispatches to one layout method, which computes slot rectangles from the control's current Width
 * and Height. Each slot is filled by DrawSinglePhoto, or by DrawRotatedPhoto for landscape slots,
 * as a blue rectangle holding a gray head-and-body figure. The only state kept between paints is
 * the layout number; all geometry is recomputed on every paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace PicNumber
{
    /// <summary>
    /// 照片排版预览组件
    /// 排版类型：
    /// 0 单张预览
    /// 1 竖排9张1寸
    /// 2 横排8张1寸
    /// 3 横排10张1寸
    /// 4 横排8张小二寸
    /// 5 竖排4张2寸
    /// 6 混合4张1寸+2张2寸
    /// 7 混合10张1寸+6张2寸
    /// </summary>
    public class layOutView : Control
    {
        /// <summary>
        /// Read only by OnPaint; a value outside 0–7 matches no case in the switch, so the control
        /// shows just its cleared background.
        /// </summary>
        private int _layoutType = 0;
        private IContainer components = null;

        /// <summary>
        /// 排版类型
        /// </summary>
        [Category("Appearance"), Description("输出排版类型：0单张 1竖排9张1寸 2横排8张1寸 3横排10张1寸 4横排8张小二寸 5竖排4张2寸 6混合4张1寸+2张2寸 7混合10张1寸+6张2寸"), Browsable(true)]
        public int LayoutType
        {
            get => _layoutType;
            set
            {
                // Assigning the current value again does nothing; a different value is stored
                // first and then Invalidate schedules a repaint that reads it.
                if (_layoutType != value)
                {
                    _layoutType = value;
                    Invalidate();
                }
            }
        }

        public layOutView()
        {
            InitializeComponent();
            // Each paint clears the whole surface and redraws every slot, so double buffering
            // keeps resizes and layout switches from flickering; a resize repaints the whole
            // surface, since the slots are laid out from the control's size.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// The switch has no default branch, and several layouts leave uncovered areas when they
        /// centre or fit by aspect ratio, so clearing to BackColor first is what keeps stale pixels
        /// from the previous layout off the surface.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            // Anti-aliasing smooths the curved and slanted edges of the head ellipse and body
            // triangle.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(this.BackColor);

            switch (_layoutType)
            {
                case 0:
                    DrawSingleLayout(g);
                    break;
                case 1:
                    DrawVertical9x1(g);
                    break;
                case 2:
                    DrawHorizontal8x1(g);
                    break;
                case 3:
                    DrawHorizontal10x1(g);
                    break;
                case 4:
                    DrawHorizontal8xSmallTwo(g);
                    break;
                case 5:
                    DrawVertical4x2(g);
                    break;
                case 6:
                    DrawMixed4x1Plus2x2(g);
                    break;
                case 7:
                    DrawMixed10x1Plus6x2(g);
                    break;
            }
        }

        #region 单张预览
        private void DrawSingleLayout(Graphics g)
        {
            // A fixed 8 px inset on each side: a 200×300 control gives one slot at (8,8) sized
            // 184×284.
            float spacing = 8f;
            float availW = Width - spacing * 2;
            float availH = Height - spacing * 2;
            DrawSinglePhoto(g, new RectangleF(spacing, spacing, availW, availH));
        }

        /// <summary>
        /// Every figure measure is a fraction of rect. For a 100×140 rect at the origin, the head
        /// centre is (50,44.8) with radius 18 (18% of the shorter side). The triangle apex is at
        /// (50,53.8), half a radius below the head centre, and its base runs from (15,128.8) to
        /// (85,128.8).
        /// </summary>
        private void DrawSinglePhoto(Graphics g, RectangleF rect)
        {
            // 底色
            using (SolidBrush cutBrush = new SolidBrush(Color.Blue))
            {
                g.FillRectangle(cutBrush, rect);
            }

            // 头部（椭圆）
            float headCenterX = rect.X + rect.Width / 2;
            float headCenterY = rect.Y + rect.Height * 0.32f;
            float headRadius = Math.Min(rect.Width, rect.Height) * 0.18f;

            using (SolidBrush personBrush = new SolidBrush(Color.Gray))
            {
                g.FillEllipse(personBrush,
                    headCenterX - headRadius,
                    headCenterY - headRadius,
                    headRadius * 2,
                    headRadius * 2);

                // 身体（三角形）
                PointF[] body = new PointF[3];
                body[0] = new PointF(headCenterX, headCenterY + headRadius * 0.5f);
                body[1] = new PointF(rect.X + rect.Width * 0.15f, rect.Y + rect.Height * 0.92f);
                body[2] = new PointF(rect.X + rect.Width * 0.85f, rect.Y + rect.Height * 0.92f);
                g.FillPolygon(personBrush, body);
            }
        }
        #endregion

        #region 竖排9张1寸（3行 × 3列）
        private void DrawVertical9x1(Graphics g)
        {
            float margin = 4f;
            float spacing = 3f;
            float availW = Width - margin * 2;
            float availH = Height - margin * 2;

            // Three columns share the width left after two gaps. At Width 300: availW 292, singleW
            // (292−6)/3 ≈ 95.33, and column 2 starts at 4+2×98.33 ≈ 200.67, ending at 296, exactly
            // Width minus the margin.
            float singleW = (availW - spacing * 2) / 3;
            float singleH = (availH - spacing * 2) / 3;

            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    float x = margin + col * (singleW + spacing);
                    float y = margin + row * (singleH + spacing);
                    DrawSinglePhoto(g, new RectangleF(x, y, singleW, singleH));
                }
            }
        }
        #endregion

        #region 横排8张1寸（2行 × 4列）
        private void DrawHorizontal8x1(Graphics g)
        {
            float margin = 4f;
            float spacing = 3f;
            float availW = Width - margin * 2;
            float availH = Height - margin * 2;

            // n columns take n−1 gaps, and two rows take one. Slots stretch to fill the control,
            // so their aspect ratio follows the control rather than a photo size. At 400×200, each
            // slot is (392−9)/4 = 95.75 wide and (192−3)/2 = 94.5 tall.
            float singleW = (availW - spacing * 3) / 4;
            float singleH = (availH - spacing) / 2;

            for (int row = 0; row < 2; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    float x = margin + col * (singleW + spacing);
                    float y = margin + row * (singleH + spacing);
                    DrawSinglePhoto(g, new RectangleF(x, y, singleW, singleH));
                }
            }
        }
        #endregion

        #region 横排10张1寸（2行 × 5列）
        private void DrawHorizontal10x1(Graphics g)
        {
            float margin = 4f;
            float spacing = 3f;
            float availW = Width - margin * 2;
            float availH = Height - margin * 2;

            // Same stretch rule as the 8-slot grid, with five columns and four gaps.
            float singleW = (availW - spacing * 4) / 5;
            float singleH = (availH - spacing) / 2;

            for (int row = 0; row < 2; row++)
            {
                for (int col = 0; col < 5; col++)
                {
                    float x = margin + col * (singleW + spacing);
                    float y = margin + row * (singleH + spacing);
                    DrawSinglePhoto(g, new RectangleF(x, y, singleW, singleH));
                }
            }
        }
        #endregion

        #region 横排8张小二寸（2行 × 4列）
        private void DrawHorizontal8xSmallTwo(Graphics g)
        {
            float margin = 4f;
            float spacing = 3f;
            float availW = Width - margin * 2;
            float availH = Height - margin * 2;

            // 小二寸比例 35 × 45，先按高度确定尺寸
            float singleH = (availH - spacing) / 2;
            float singleW = singleH * 35f / 45f;

            float totalW = singleW * 4 + spacing * 3;
            // At 200×200 the row would need 303 px but only 192 is available. The width becomes
            // (192−9)/4 = 45.75 and the height 58.82. The new height is smaller than the
            // height-based one, so the two rows still fit vertically.
            if (totalW > availW)
            {
                // 宽度放不下时按宽度确定尺寸
                singleW = (availW - spacing * 3) / 4;
                singleH = singleW * 45f / 35f;
            }

            for (int row = 0; row < 2; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    float x = margin + col * (singleW + spacing);
                    float y = margin + row * (singleH + spacing);
                    DrawSinglePhoto(g, new RectangleF(x, y, singleW, singleH));
                }
            }
        }
        #endregion

        #region 竖排4张2寸（2行 × 2列）
        private void DrawVertical4x2(Graphics g)
        {
            float margin = 4f;
            float spacing = 3f;
            float availW = Width - margin * 2;
            float availH = Height - margin * 2;

            // Four slots stretched to fill the control, with one gap in each direction.
            float singleW = (availW - spacing) / 2;
            float singleH = (availH - spacing) / 2;

            for (int row = 0; row < 2; row++)
            {
                for (int col = 0; col < 2; col++)
                {
                    float x = margin + col * (singleW + spacing);
                    float y = margin + row * (singleH + spacing);
                    DrawSinglePhoto(g, new RectangleF(x, y, singleW, singleH));
                }
            }
        }
        #endregion

        #region 混合4张1寸 + 2张2寸（左列横放1寸，右列2寸）
        private void DrawMixed4x1Plus2x2(Graphics g)
        {
            // All sizes are in inches and are scaled by one common factor, so photo and gap
            // proportions are kept. unitW = 1.38+0.157+1.38 = 2.917. The left column stacks to
            // 4.391, taller than the right column's 4.017, so unitH = 4.391.
            float margin = 4f;
            // 尺寸单位为英寸
            float gap = 0.157f;
            float oneInchShort = 0.98f;
            float oneInchLong = 1.38f;
            float twoInchShort = 1.38f;
            float twoInchLong = 1.93f;

            // 1寸照片横放
            float rotatedW = oneInchLong;
            float rotatedH = oneInchShort;

            float unitW = rotatedW + gap + twoInchShort;
            float leftH = rotatedH * 4 + gap * 3;
            float rightH = twoInchLong * 2 + gap;
            float unitH = Math.Max(leftH, rightH);

            float scaleX = (Width - margin * 2) / unitW;
            float scaleY = (Height - margin * 2) / unitH;
            // The smaller scale picks the limiting axis. At 300×450, scaleX = 292/2.917 ≈ 100.1
            // and scaleY = 442/4.391 ≈ 100.7, so width limits and scale ≈ 100.1.
            float scale = Math.Min(scaleX, scaleY);

            float oneW = rotatedW * scale;
            float oneH = rotatedH * scale;
            float twoW = twoInchShort * scale;
            float twoH = twoInchLong * scale;
            float spacing = gap * scale;

            float totalH = Math.Max(oneH * 4 + spacing * 3, twoH * 2 + spacing);
            // The block is centred vertically only; horizontally it starts at the margin, so spare
            // width collects on the right.
            float startY = margin + (Height - margin * 2 - totalH) / 2;

            // 左列：4张横放1寸
            for (int i = 0; i < 4; i++)
            {
                float x = margin;
                float y = startY + i * (oneH + spacing);
                // Left slots are wider than tall, which is why the rotated figure is used for
                // them.
                DrawRotatedPhoto(g, new RectangleF(x, y, oneW, oneH));
            }

            // 右列：2张2寸
            float startXTwo = margin + oneW + spacing;
            for (int i = 0; i < 2; i++)
            {
                float y = startY + i * (twoH + spacing);
                DrawSinglePhoto(g, new RectangleF(startXTwo, y, twoW, twoH));
            }
        }
        #endregion

        #region 混合10张1寸 + 6张2寸（上下叠放）
        private void DrawMixed10x1Plus6x2(Graphics g)
        {
            float margin = 4f;
            // 尺寸单位为英寸
            float gap = 0.157f;
            float oneInchW = 0.98f;
            float oneInchH = 1.38f;
            float twoInchW = 1.38f;
            float twoInchH = 1.93f;

            // unitW is the wider of the two blocks: five 1-inch photos span 5.528 and three 2-inch
            // photos span 4.454. unitH = 2.76+3.86+0.471 = 7.091, counting three gaps: one inside
            // each section and one between the sections.
            float unitW = Math.Max(oneInchW * 5 + gap * 4, twoInchW * 3 + gap * 2);
            float unitH = oneInchH * 2 + twoInchH * 2 + gap * 3;

            float scaleX = (Width - margin * 2) / unitW;
            float scaleY = (Height - margin * 2) / unitH;
            float scale = Math.Min(scaleX, scaleY);

            float singleW1 = oneInchW * scale;
            float singleH1 = oneInchH * scale;
            float singleW2 = twoInchW * scale;
            float singleH2 = twoInchH * scale;
            float spacing = gap * scale;

            float totalW = Math.Max(singleW1 * 5 + spacing * 4, singleW2 * 3 + spacing * 2);
            float totalH = singleH1 * 2 + singleH2 * 2 + spacing * 3;

            // 整体居中
            float startX = margin + (Width - margin * 2 - totalW) / 2;
            float startY = margin + (Height - margin * 2 - totalH) / 2;

            // 上部：10张1寸（2行 × 5列）
            for (int row = 0; row < 2; row++)
            {
                float y = startY + row * (singleH1 + spacing);
                for (int col = 0; col < 5; col++)
                {
                    float x = startX + col * (singleW1 + spacing);
                    DrawSinglePhoto(g, new RectangleF(x, y, singleW1, singleH1));
                }
            }

            // 下部：6张2寸（2行 × 3列）
            float startXTwo = startX;
            // Skips two 1-inch rows plus two gaps: the gap between those rows and the one
            // separating the sections.
            float startYTwo = startY + singleH1 * 2 + spacing * 2;

            for (int row = 0; row < 2; row++)
            {
                float y = startYTwo + row * (singleH2 + spacing);
                for (int col = 0; col < 3; col++)
                {
                    float x = startXTwo + col * (singleW2 + spacing);
                    DrawSinglePhoto(g, new RectangleF(x, y, singleW2, singleH2));
                }
            }
        }
        #endregion

        #region 横放照片绘制
        /// <summary>
        /// Draws the same blue background, then lays the figure sideways by rotating −90° about the
        /// slot centre. The head offset and body base are measured in the rotated frame, from
        /// rect.Height and rect.Width.
        /// </summary>
        private void DrawRotatedPhoto(Graphics g, RectangleF rect)
        {
            // 底色
            using (SolidBrush cutBrush = new SolidBrush(Color.Blue))
            {
                g.FillRectangle(cutBrush, rect);
            }

            float centerX = rect.X + rect.Width / 2;
            float centerY = rect.Y + rect.Height / 2;
            float headRadius = Math.Min(rect.Width, rect.Height) * 0.18f;

            using (SolidBrush personBrush = new SolidBrush(Color.Gray))
            {
                // 以照片中心为原点旋转绘制人像
                g.TranslateTransform(centerX, centerY);
                g.RotateTransform(-90f);

                float headCenterY = -rect.Height * 0.18f;
                g.FillEllipse(personBrush,
                    -headRadius,
                    headCenterY - headRadius,
                    headRadius * 2,
                    headRadius * 2);

                PointF[] body = new PointF[3];
                body[0] = new PointF(0f, headCenterY + headRadius * 0.5f);
                body[1] = new PointF(-rect.Width * 0.35f, rect.Height * 0.42f);
                body[2] = new PointF(rect.Width * 0.35f, rect.Height * 0.42f);
                g.FillPolygon(personBrush, body);

                // Restores the identity world transform so later slots draw in control
                // coordinates. This clears the whole transform, including anything set on g before
                // the call.
                g.ResetTransform();
            }
        }
        #endregion

        /// <summary>
        /// Disposes the components container only when called with disposing true; the base Control
        /// cleanup runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the empty container that Dispose later releases; nothing is added to it
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
