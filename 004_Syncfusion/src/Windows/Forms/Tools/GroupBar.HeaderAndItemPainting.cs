/*
 * Paints the GroupBar's visible parts: the header strip, each group button, the border around the
 * selected group's client area, and the images or icons inside buttons and the header. Colors and
 * brushes are chosen by the current visual style, with a classic fallback for any style other than
 * Office2003 and Office2007. DrawHeader fills the header, adds edge lines, draws collapsed or
 * expanded content and then the collapse button. Image and icon drawing follow one pipeline:
 * OffsetIconBar insets the bar, CalcTextRect gives a starting destination, LocateImageDestination
 * moves it horizontally, AppendImageSourceRectLogic crops the source and sizes the destination,
 * and a state helper draws it enabled or grayed. Selection and hover come from the shared fields
 * nSelectedItem, nHighlightItem, eButtonsState and bHighlight.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Syncfusion.Documentation;
using Syncfusion.Drawing;
using Syncfusion.Runtime.InteropServices;
using Syncfusion.Windows.Forms.Tools.Design;

namespace Syncfusion.Windows.Forms.Tools
{
  public partial class GroupBar : Control, IIntegratedScrollContainer, IGroupBarDesignerInvoke, ISupportInitialize
  {

    /// <summary>
    /// Office2003 uses the command bar drop-down dark color and Office2007 its color table's border
    /// color; every other style falls back to SystemColors.ControlDark.
    /// </summary>
    internal Color BorderColor
    {
      get
      {
        Color borderColor;
        if (vStyle == VisualStyle.Office2003)
          borderColor = Office2003Colors.CommandBarDropDownColorDark;
        else if (vStyle == VisualStyle.Office2007)
          borderColor = this.m_office2007ColorTable.GroupBarBorderColor;
        else
          borderColor = SystemColors.ControlDark;
        return borderColor;
      }
    }
    #region Splitter
    /// <summary>
    /// Returns a new brush on each call, so the caller owns it and must dispose it. The Office
    /// styles need a non-empty rcSplitter, because LinearGradientBrush rejects a rectangle with
    /// zero width or height.
    /// </summary>
    internal Brush GetSplitterBrush(Rectangle rcSplitter)
    {
      if (vStyle == VisualStyle.Office2003)
      {
        return new LinearGradientBrush(rcSplitter,
          Office2003Colors.CommandBarDropDownColorLight, Office2003Colors.CommandBarDropDownColorDark, LinearGradientMode.Vertical);
      }
      else if (vStyle == VisualStyle.Office2007)
      {
        return new LinearGradientBrush(rcSplitter,
          m_office2007ColorTable.GroupBarSplitterColorLight, m_office2007ColorTable.GroupBarSplitterColorDark, LinearGradientMode.Vertical);
      }
      return new SolidBrush(SystemColors.ControlDark);
    }
    #endregion
    #region Header Drawing
    /// <summary>
    /// m_bDrawingHeader is raised while the header paints and lowered once the collapse button is
    /// done. Painting order matters: background, then edge lines, then image and text, then the
    /// collapse button on top.
    /// </summary>
    protected virtual void DrawHeader(Graphics gph)
    {
      this.m_bDrawingHeader = true;

      bool bIsMirrored = this.GetIsMirrored();

      //get the header rectangle
      Rectangle rcbar = this.GetBoundedRectangle();
      // The header spans the full width of the bounded rectangle and is nHeaderHeight tall,
      // starting at its top.
      Rectangle rcheader = new Rectangle(rcbar.Left, rcbar.Top, rcbar.Width, this.nHeaderHeight);

      //get the selected item
      GroupBarItem item = this.GroupExists(this.nSelectedItem) ? this.activeItemsList[this.nSelectedItem] as GroupBarItem : null;

      //clear the background
      Brush brushHeader = this.GetHeaderBrush(rcheader);
      gph.FillRectangle(brushHeader, rcheader);
      // GetHeaderBrush creates a fresh brush on each call, so it is released as soon as the fill
      // is done.
      brushHeader.Dispose();

      //draw more visual cues
      this.DrawHeaderLines(gph, bIsMirrored, rcheader);

      //draw the image
      if (this.Collapsed)
      {
        // Collapsed takes precedence over the selected item. When expanded with no valid
        // selection, item is null and only the background, lines and collapse button appear.
        this.DrawHeaderCollapsed(gph, bIsMirrored, rcheader);
      }
      else if (item != null)
      {
        this.DrawHeaderExpanded(gph, bIsMirrored, rcheader, item);
      }
      if (this.AllowCollapse)
      {
        this.DrawCollapseButton(gph, bIsMirrored);
      }
      this.m_bDrawingHeader = false;
    }

    /// <summary>
    /// Only the Office2007 style with a FixedSingle border gets these white lines. One runs along
    /// the top edge and one along the left edge, or the right edge when mirrored. Right - 1 and
    /// Bottom - 1 are used because Rectangle.Right and Bottom lie one pixel outside the area.
    /// </summary>
    private void DrawHeaderLines(Graphics gph, bool bIsMirrored, Rectangle rcheader)
    {
      if (vStyle == VisualStyle.Office2007 && BorderStyle == BorderStyle.FixedSingle)
      {
        gph.DrawLine(Pens.White, rcheader.Left, rcheader.Top, rcheader.Right - 1, rcheader.Top);
        if (bIsMirrored)
          gph.DrawLine(Pens.White, rcheader.Right - 1, rcheader.Bottom - 1, rcheader.Right - 1, rcheader.Top);                    
        else
          gph.DrawLine(Pens.White, rcheader.Left, rcheader.Bottom - 1, rcheader.Left, rcheader.Top);                    
      }
    }
    /// <summary>
    /// With ShowItemImageInHeader set and an icon or image present, the picture is drawn first. The
    /// text is then placed in the rectangle CalcTextRect derives from the header. Otherwise the
    /// text is laid over the whole header.
    /// </summary>
    private void DrawHeaderExpanded(Graphics gph, bool bIsMirrored, Rectangle rcheader, GroupBarItem item)
    {
      if (this.ShowItemImageInHeader)
      {
        //determine if there is an icon or image to draw
        if (item.Icon != null || item.Image != null)
        {
          //draw the image to the buffer
          if (item.LargeImageMode)
            this.DrawGroupBarImage(gph, this.nSelectedItem, rcheader);
          else
            this.DrawGroupBarIcon(gph, this.nSelectedItem, rcheader);

          //determine where to place the text
          if (this.vStyle != VisualStyle.Office2003)
            rcheader.Offset(bIsMirrored ? -1 : 1, 1);
          // rcheader is a value copy, so the one-pixel nudge applied above for styles other than
          // Office2003 only moves this text rectangle, not the caller's header.
          Rectangle rctext = this.CalcTextRect(gph, item, rcheader);

          //draw the text
          this.DrawHeaderText(gph, item, rctext);
          // Returning here keeps the fallback call below from drawing the caption a second time
          // over the image layout.
          return;
        }
      }
      // draw caption text, when !this.ShowItemImageInHeader = true
      this.DrawHeaderText(gph, item, rcheader);
    }

    private Brush GetHeaderBrush(Rectangle rcHeader)
    {
      // The solid brush covers the classic style. The Office styles replace it with a gradient,
      // and the solid brush is then disposed.
      Brush headerBrush = new SolidBrush(hdrBackColor);
      if (vStyle == VisualStyle.Office2003)
      {
        headerBrush.Dispose();
        headerBrush = new LinearGradientBrush(rcHeader, Office2003Colors.GroupBarHeaderColorLight, Office2003Colors.GroupBarHeaderColorDark, LinearGradientMode.Vertical);
      }

      else if (vStyle == VisualStyle.Office2007)
      {
        headerBrush.Dispose();
        headerBrush = new LinearGradientBrush(rcHeader,
          m_office2007ColorTable.GroupBarHeaderColorLight, m_office2007ColorTable.GroupBarHeaderColorDark, LinearGradientMode.Vertical);
      }
      // The returned brush belongs to the caller; DrawHeader disposes it right after filling.
      return headerBrush;
    }
    /// <summary>
    /// Draws nothing unless a group is selected. When collapsing is allowed, the collapse button's
    /// width is cut from the text area. Under RightToLeft.Yes the button is on the left, so X also
    /// shifts. Example: a 200-wide header with a 20-wide button leaves 180 for text, starting 20
    /// pixels further right in RTL.
    /// </summary>
    private void DrawHeaderText(Graphics gph, GroupBarItem item, Rectangle rect)
    {
      if (this.GroupExists(this.nSelectedItem))
      {
        if (AllowCollapse)
        {
          int collapseBtnWidth = CollapseButtonBounds.Width;
          rect.Width -= collapseBtnWidth;
          if (RightToLeft == RightToLeft.Yes)
            rect.X += collapseBtnWidth;
        }
        // Uses GDI text rendering (TextRenderer) with the header font, the header color and
        // HeaderTextFormat.
        TextRenderer.DrawText(gph, item.Text, hdrFont, rect, this.hdrForeColor, this.HeaderTextFormat);
      }
    }
    #endregion
    #region Items drawing
    /// <summary>
    /// Empty rectangles are skipped. The button's state is worked out first, then scroll thumbs are
    /// drawn, then the background for the active style. Most painting goes through a mirrored
    /// surface so one code path serves both directions.
    /// </summary>
    protected virtual void DrawGroupBarItem(Graphics gfxTarget, int nindex, Rectangle rcbar)
    {
      if (rcbar.Width <= 0 || rcbar.Height <= 0)
        return;
      GroupBarItem item = this.activeItemsList[nindex] as GroupBarItem;
      #region Get item display information
      Rectangle rcbounds = rcbar;
      //determine if the item is selected
      bool bSelected = false;
      // An item counts as pushed while it is under the mouse with a press in progress, or, in
      // stacked mode, when it is the selected group.
      if ((nindex == this.nHighlightItem &&
          this.eButtonsState == ButtonsState.GroupBarItemPushed) ||
          (this.bStackedMode && nindex == this.nSelectedItem))
        bSelected = true;
      //determine the button state
      ButtonState state = ButtonState.Normal;
      if (bSelected)
        state = ButtonState.Pushed;
      // A disabled item is always drawn Inactive, overriding Pushed.
      if (!item.Enabled)
        state = ButtonState.Inactive;

      #endregion

      // Mirroring
      bool bIsMirrored = this.GetIsMirrored();

      //draw the image into a mirrored surface
      if (this.bIntegratedScrolling)
      {
        //get the position of the scroll thumb
        Rectangle thumbMirrorRect = new Rectangle(bIsMirrored ? rcbounds.Left - nScrollThumbWidth : rcbounds.Right, rcbounds.Top,
          this.nScrollThumbWidth, this.nItemHeight);

        #region DrawScrollThumb
        // The thumb is drawn beside the selected item (first argument true) and the item just
        // below it (false). It goes onto gfxTarget in real coordinates: to the right of the
        // button, or to its left when mirrored, nItemHeight tall.
        if (nindex == this.nSelectedItem)
          this.DrawScrollThumb(gfxTarget, true, thumbMirrorRect);
        else if (nindex == this.nSelectedItem + 1)
          this.DrawScrollThumb(gfxTarget, false, thumbMirrorRect);
        #endregion
      }
      // The Office and classic branches below paint onto VirtualGfx within VirtualBounds. The
      // Dispose call at the end of the method completes that drawing, so it has to come after
      // every call on gphVirtual.
      CMirroredDrawer mirrorDrawer = new CMirroredDrawer(gfxTarget, rcbounds, bIsMirrored);
      Graphics gphVirtual = mirrorDrawer.VirtualGfx;
      //get the mirrored dimensions
      Rectangle virtualbounds = mirrorDrawer.VirtualBounds;

      #region XP Themes
      // The themed path paints straight onto gfxTarget at rcbounds, bypassing the mirrored
      // surface. It uses state 3 when pushed and 1 otherwise. A second pass with state 2 marks the
      // hovered item when bar highlighting is on and no button is pressed (eButtonsState == 0).
      if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.UseThemedDrawing)
      {
        //prepare the Theme Drawn
        int nStateID = (state == ButtonState.Pushed ? 3 : 1);
        tdButton.DrawMirrored = false;
        tdButton.DrawThemeBackground(gfxTarget, 1,
          nStateID, rcbounds);
        //draw highlight
        if (this.bBarHighlight && this.bHighlight && this.eButtonsState == 0 && this.nHighlightItem >= 0 && item.Equals(this.activeItemsList[this.nHighlightItem]))
          tdButton.DrawThemeBackground(gfxTarget, 1, 2, rcbounds);
      }
      else if (this.vStyle == VisualStyle.Office2003)
      {
        LinearGradientBrush backgroundBrush = null;

        Color start, end;

        #region Determine Colors
        // Five color cases: selected and hovered, selected only, hovered while pressed (same
        // colors as selected and hovered), hovered only, and plain. Both selected-and-hovered
        // cases run their gradient dark to light, reversed from the others.
        if (nSelectedItem == nindex)
        {
          if (bHighlight && nHighlightItem == nindex)
          {
            start = Office2003Colors.GroupBarSelectedHighlightColorDark;
            end = Office2003Colors.GroupBarSelectedHighlightColorLight;
          }
          else
          {
            start = Office2003Colors.GroupBarSelectedColorLight;
            end = Office2003Colors.GroupBarSelectedColorDark;
          }
        }
        else
        {
          if (bHighlight && nHighlightItem == nindex)
          {
            if (eButtonsState == ButtonsState.GroupBarItemPushed)
            {
              start = Office2003Colors.GroupBarSelectedHighlightColorDark;
              end = Office2003Colors.GroupBarSelectedHighlightColorLight;
            }
            else
            {
              start = Office2003Colors.GroupBarHighlightColorLight;
              end = Office2003Colors.GroupBarHighlightColorDark;
            }
          }
          else
          {
            start = Office2003Colors.MenuMarginColorLight; 
            end = Office2003Colors.MenuMarginColorDark; 

          }
        }
        #endregion

        //dynamically create the brush
        backgroundBrush = new LinearGradientBrush(virtualbounds, start, end, LinearGradientMode.Vertical);
        gphVirtual.FillRectangle(backgroundBrush, virtualbounds);
        backgroundBrush.Dispose();

        // A one-pixel separator is drawn along the top and along the bottom coordinate; the pen is
        // disposed right after.
        Pen pen = new Pen(Office2003Colors.CommandBarDropDownColorDark, 1);
        gphVirtual.DrawLine(pen, new Point(virtualbounds.Left, virtualbounds.Top), new Point(virtualbounds.Right - 1, virtualbounds.Top));
        gphVirtual.DrawLine(pen, new Point(virtualbounds.Left, virtualbounds.Bottom), new Point(virtualbounds.Right - 1, virtualbounds.Bottom));
        pen.Dispose();

      }
      else
      {
        if (vStyle == VisualStyle.Office2007)
        {
          LinearGradientBrush backgroundBrush = null;

          Color start, end;
          #region Determine Colors
          // selLight and selDark are used only when the item is selected but not hovered, where
          // they form the top part of a four-stop gradient.
          Color selLight = m_office2007ColorTable.GroupBarSelectedTopColorLight;
          Color selDark = m_office2007ColorTable.GroupBarSelectedTopColorDark;
          Blend blend = new Blend();
          if (nSelectedItem == nindex)
          {
            if (bHighlight && nHighlightItem == nindex)
            {
              start = m_office2007ColorTable.GroupBarSelectedHighlightColorLight;
              end = m_office2007ColorTable.GroupBarSelectedHighlightColorDark;
            }
            else
            {
              start = m_office2007ColorTable.GroupBarSelectedColorLight;
              end = m_office2007ColorTable.GroupBarSelectedColorDark;
            }
          }
          else
          {
            if (bHighlight && nHighlightItem == nindex)
            {
              if (eButtonsState == ButtonsState.GroupBarItemPushed)
              {
                start = m_office2007ColorTable.GroupBarSelectedHighlightColorLight;
                end = m_office2007ColorTable.GroupBarSelectedHighlightColorDark;
              }
              else
              {
                start = m_office2007ColorTable.GroupBarHighlightColorLight;
                end = m_office2007ColorTable.GroupBarHighlightColorDark;
              }
            }
            else
            {
              start = m_office2007ColorTable.GroupBarItemColorLight;
              end = m_office2007ColorTable.GroupBarItemColorDark;
            }
          }

          #endregion

          //dynamically create the brush
          if (nSelectedItem == nindex && nHighlightItem != nindex)
          {
            // Stops at 0, 0.4, 0.401 and 1 give: selected-top light to dark over the top 40%, a
            // hard step to end, then a blend back to start at the bottom. Color.Empty endpoints do
            // not show, because InterpolationColors replaces the brush's two linear colors.
            Color[] colors = new Color[]{selLight,selDark,end,start};
            backgroundBrush = new LinearGradientBrush(virtualbounds, Color.Empty, Color.Empty, LinearGradientMode.Vertical);
            backgroundBrush.InterpolationColors = GetColorBlend(colors);
          }
          else
          {
            // Each blend factor is the share of the end color at that position. For a plain item,
            // 40% down is halfway between start and end, and just below it the color jumps to pure
            // end. The selected and hovered item starts at 20% end instead of pure start.
            blend.Positions = new float[]{0, 0.4f, 0.401f, 1};
            if (nSelectedItem == nindex && nHighlightItem == nindex)
              blend.Factors = new float[]{0.2f, 0.6f, 1, 0};
            else
              blend.Factors = new float[]{0, 0.5f, 1, 0.5f};
            backgroundBrush = new LinearGradientBrush(virtualbounds, start, end, LinearGradientMode.Vertical);
            backgroundBrush.Blend = blend;
          }

          gphVirtual.FillRectangle(backgroundBrush, virtualbounds);
          backgroundBrush.Dispose();

          Pen pen = new Pen(m_office2007ColorTable.GroupBarBorderColor, 1);
          // Mirrored buttons draw separators to Right, unmirrored ones stop at Right - 1.
          if (bIsMirrored)
          {
            gphVirtual.DrawLine(pen, new Point(virtualbounds.Left, virtualbounds.Top), new Point(virtualbounds.Right, virtualbounds.Top));
            gphVirtual.DrawLine(pen, new Point(virtualbounds.Left, virtualbounds.Bottom), new Point(virtualbounds.Right, virtualbounds.Bottom));
          }
          else
          {
            gphVirtual.DrawLine(pen, new Point(virtualbounds.Left, virtualbounds.Top), new Point(virtualbounds.Right - 1, virtualbounds.Top));
            gphVirtual.DrawLine(pen, new Point(virtualbounds.Left, virtualbounds.Bottom), new Point(virtualbounds.Right - 1, virtualbounds.Bottom));
          }
          // The two items that carry a scroll thumb also get a vertical border line along the
          // right edge of their virtual bounds.
          if (IntegratedScrolling)
          {
            if (nindex == nSelectedItem || nindex == nSelectedItem + 1)
              gphVirtual.DrawLine(pen, new Point(virtualbounds.Right, virtualbounds.Top), new Point(virtualbounds.Right, virtualbounds.Bottom));
          }
          pen.Dispose();
        }
        else
        {
          // Office 2000 & XP
          //draw the normal button
          ControlPaint.DrawButton(gphVirtual, virtualbounds, state |
            (bFlatLook ? ButtonState.Flat : ButtonState.Normal));
          // DrawBorder takes the sides in the order left, top, right, bottom. The selected item
          // gets only a right edge in the Control color plus a bottom line in its client top
          // border color. Other items get right and bottom edges in the Control color.
          if (bIntegratedScrolling)
          {
            if (nSelectedItem == nindex)
            {
              ControlPaint.DrawBorder(gphVirtual, virtualbounds,
                Color.Empty, 0, ButtonBorderStyle.None, Color.Empty, 0, ButtonBorderStyle.None,
                SystemColors.Control, 1, ButtonBorderStyle.Solid, Color.Empty, 0, ButtonBorderStyle.None);
              using (Pen pen = new Pen(item.ClientBorderColors.Top, 1))
                gphVirtual.DrawLine(pen, new Point(virtualbounds.Left, virtualbounds.Bottom - 1), new Point(virtualbounds.Right - 2, virtualbounds.Bottom - 1));
            }
            else
              ControlPaint.DrawBorder(gphVirtual, virtualbounds,
                Color.Empty, 0, ButtonBorderStyle.None, Color.Empty, 0, ButtonBorderStyle.None,
                SystemColors.Control, 1, ButtonBorderStyle.Solid, SystemColors.Control, 1, ButtonBorderStyle.Solid);
          }
          //fill it in
          Brush brush = item.BackgroundBrush;
          // The event is raised on every paint so a handler can supply a brush, which wins over
          // item.BackgroundBrush. Only a supplied brush is disposed after the fill; the item's own
          // brush stays with the item.
          ProvideGroupBarItemBrushEventArgs prov = new ProvideGroupBarItemBrushEventArgs(nindex, rcbounds);
          OnProvideGroupBarItemBrush(prov);
          if (prov.BackgroundBrush != null)
            brush = prov.BackgroundBrush;

          if (brush != null)
          {
            // The fill is inset inside the button frame. Pushed uses offset 3 and shrinks by 5;
            // normal uses offset 1 and shrinks by 3. Example: bounds 0,0,100,30 pushed give
            // 3,3,95,25, leaving 2 pixels free on the right and bottom.
            Rectangle rc = virtualbounds;
            if (bSelected)
            {
              rc.Offset(3, 3);
              rc.Width -= 5;
              rc.Height -= 5;
            }
            else
            {
              rc.Offset(1, 1);
              rc.Width -= 3;
              rc.Height -= 3;
            }

            gphVirtual.FillRectangle(brush, rc);
            //release brush
            if (prov.BackgroundBrush != null)
              prov.BackgroundBrush.Dispose();
          }

          //draw a drop highlight
          if (this.bBarHighlight && this.bHighlight && this.nHighlightItem >= 0 && item.Equals(this.activeItemsList[this.nHighlightItem]))
          {
            if (this.bStackedMode)
            {
              rcbar.Y += 1;
              rcbar.Height -= 2;
              rcbar.Width -= 1;
            }
            else
            {
              rcbar.Height -= 1;
              rcbar.Width -= 1;
            }
            // For the hovered item with bar highlighting on, a raised 3D edge is added on the
            // right and bottom of the virtual bounds.
            ControlPaint.DrawBorder3D(gphVirtual, virtualbounds,
              Border3DStyle.Raised, Border3DSide.Right | Border3DSide.Bottom);
          }
        }
      }
      #endregion
      // Completes the mirrored drawing; it must come after every call on gphVirtual.
      mirrorDrawer.Dispose();
    }
    /// <summary>
    /// The four positions are fixed, so colors must have exactly four entries. ColorBlend needs
    /// Colors and Positions of equal length.
    /// </summary>
    private ColorBlend GetColorBlend(Color[] colors)
    {
      ColorBlend blend = new ColorBlend(colors.Length);
      blend.Colors = colors;
      blend.Positions = new float[]{0, 0.4f, 0.401f, 1};
      return blend;
    }

    /// <summary>
    /// Each side of the client rectangle gets its own pen color from the selected group's
    /// ClientBorderColors. Nothing is drawn for an empty rectangle or when no group is selected.
    /// Right and bottom lines sit at -1 to stay inside the rectangle, and the bottom stops at Right
    /// - 2, leaving the corner pixel to the right line.
    /// </summary>
    protected virtual void DrawSelectedGroupClientBorder(Graphics gph, Rectangle rcclient)
    {
      //draw item client border
      if (rcclient.Width <= 0 || rcclient.Height <= 0)
        return;

      if (!this.GroupExists(this.nSelectedItem))
        return;

      GroupBarItem item =
        this.activeItemsList[this.nSelectedItem] as GroupBarItem;

      using (Pen pen = new Pen(item.ClientBorderColors.Left, 1))
        gph.DrawLine(pen,
          new Point(rcclient.Left, rcclient.Bottom - 1), new Point(rcclient.Left, rcclient.Top));

      using (Pen pen = new Pen(item.ClientBorderColors.Top, 1))
        gph.DrawLine(pen,
          new Point(rcclient.Left, rcclient.Top),
          new Point(rcclient.Right - 1, rcclient.Top));

      using (Pen pen = new Pen(item.ClientBorderColors.Right, 1))
        gph.DrawLine(pen,
          new Point(rcclient.Right - 1, rcclient.Top),
          new Point(rcclient.Right - 1, rcclient.Bottom - 1));

      using (Pen pen = new Pen(item.ClientBorderColors.Bottom, 1))
        gph.DrawLine(pen,
          new Point(rcclient.Left, rcclient.Bottom - 1),
          new Point(rcclient.Right - 2, rcclient.Bottom - 1));
    }

    /// <summary>
    /// Changes the caller's rectangle through ref: it moves in by the pressed or normal offset and
    /// shrinks by the matching border constant.
    /// </summary>
    private void OffsetIconBar(bool bPressed, ref Rectangle rcbar)
    {
      if (bPressed)
      {
        rcbar.X += c_nPressedOffset;
        rcbar.Y += c_nPressedOffset;
        rcbar.Width -= c_nPressedGroupBarItemBorders;
        rcbar.Height -= c_nPressedGroupBarItemBorders;
      }
      else
      {
        rcbar.X += c_nOffset;
        rcbar.Y += c_nOffset;
        rcbar.Width -= c_nGroupBarItemBorders;
        rcbar.Height -= c_nGroupBarItemBorders;
      }

    }
    /// <summary>
    /// Draws an image into the give Rectangle
    /// </summary>
    protected virtual void DrawGroupBarImage(Graphics gph, int nindex, Rectangle rcbar)
    {
      // Returns early when there is no image or the rectangle is empty. Pushed is decided the same
      // way as in DrawGroupBarItem. Styles other than Office2003 and Office2007 nudge a pushed
      // image one pixel right and down (left and down when mirrored).
      GroupBarItem item = this.activeItemsList[nindex] as GroupBarItem;
      #region No Image
      if (item.Image == null ||
        rcbar.Width <= 0 || rcbar.Height <= 0)
        return;
      #endregion
      bool bIsMirrored = this.GetIsMirrored();

      #region Determine Item State
      bool bSelected =
        (nindex == this.nHighlightItem && this.eButtonsState == ButtonsState.GroupBarItemPushed) ||
        (this.bStackedMode && nindex == this.nSelectedItem);
      this.OffsetIconBar(bSelected, ref rcbar);

      //draw the image
      Rectangle rcImage = rcbar;
      if (bSelected)
      {
        if ((vStyle != VisualStyle.Office2003 && vStyle != VisualStyle.Office2007))
          rcImage.Offset(bIsMirrored ? -1 : 1, 1);
      }
      #endregion

      int width = 0;
      int height = 0;
      float imgScale = 1.0f;

      // In stacked mode the image is scaled to the bar height minus 4, keeping its aspect ratio.
      // Example: a 32-high bar and a 56x56 image give height 28, scale 0.5, width 28. Otherwise
      // natural size with scale 1.
      if (this.bStackedMode)
      {
        height = rcbar.Height - 4;
        imgScale = ((float)height / (float)item.Image.Height);
        width = (int)(imgScale * item.Image.Width);
      }
      else
      {
        width = item.Image.Width;
        height = item.Image.Height;
      }

      Rectangle rcdest = rcImage;
      RectangleF rcsrc = new Rectangle();

      // The destination starts as the text rectangle, and LocateImageDestination then places the
      // image relative to it; the earlier rcImage value is overwritten.
      rcdest = this.CalcTextRect(gph, item, rcImage);

      this.LocateImageDestination(item, rcImage, bIsMirrored, width, ref rcdest);

      this.AppendImageSourceRectLogic(rcImage, width, item, imgScale, bIsMirrored, rcbar, height, item.Image.Width, item.Image.Height, item.YChanged, gph, ref rcsrc, ref rcdest);


      bool bEnabled = (item.Enabled && this.Enabled);
      // Images show only when both the item and the control are enabled; otherwise the grayed path
      // is used.
      this.DrawImageStateHelper(gph, item.Image, rcdest, rcsrc, bEnabled);
    }

    /// <summary>
    /// Runs the width pass and then the height pass; both edit the source crop and destination
    /// rectangle in place.
    /// </summary>
    private void AppendImageSourceRectLogic(Rectangle rc, int ImageWidth, GroupBarItem item,
      float ScaleRatio, bool bIsMirrored, Rectangle rcbar, int ImageHeight, int realImageWidth,
      int realImageHeight, bool yChanged, Graphics gph, ref RectangleF srcRect, ref Rectangle destRect)
    {
      #region Logic for Width
      this.AppendWidthLogic(rc, ImageWidth, ScaleRatio, bIsMirrored, realImageWidth, item, rcbar, ref srcRect, ref destRect);

      #endregion

      #region Logic for Height
      this.AppendHeightLogic(ImageHeight, gph, realImageHeight, item, rcbar, rc, ref srcRect, ref destRect);
      #endregion
    }

    /// <summary>
    /// When the destination is shorter than the scaled height, a strip centered in the source is
    /// used. Example: real height 48 and destination 20 give source Y 14 and height 20. Otherwise
    /// the full source height is used and the destination takes the scaled height.
    /// </summary>
    private void AppendHeightLogic(int ImageHeight, Graphics gph, int realImageHeight,
      GroupBarItem item, Rectangle rcbar, Rectangle rc, ref RectangleF srcRect, ref Rectangle destRect)
    {
      if (destRect.Height < ImageHeight)
      {
        srcRect.Height = destRect.Height;
        srcRect.Y = (realImageHeight) / 2 - destRect.Height / 2;
      }
      else
      {
        srcRect.Height = realImageHeight;
        destRect.Height = ImageHeight;

        if (item.YChanged)
        {
          // With YChanged, the image plus one measured text line is centered in the bar. Example:
          // bar Y 100 and height 60, image 32 and text 15 give 100 + 13 / 2 = 106 by integer
          // division.
          int fontheight = TextRenderer.MeasureText(item.Text, item.Font, destRect.Size, ItemTextFormat).Height;
          int imageAndTextHeight = realImageHeight + fontheight;
          destRect.Y = rcbar.Y + (rcbar.Height - imageAndTextHeight) / 2;
        }
        else
        {
          destRect.Y = rc.Y + 2;
        }
      }
    }

    /// <summary>
    /// When rc is narrower than the scaled width, the source width is rc.Width divided by the
    /// scale, mapping back to image pixels. Example: a 20-wide rc at scale 0.5 takes 40 source
    /// pixels.
    /// </summary>
    private void AppendWidthLogic(Rectangle rc, int ImageWidth, float ScaleRatio,
      bool bIsMirrored, int realImageWidth, GroupBarItem item, Rectangle rcbar, ref RectangleF srcRect,
      ref Rectangle destRect)
    {
      if (rc.Width < ImageWidth)
      {
        srcRect.Width = rc.Width / ScaleRatio;
        destRect.Width = rc.Width;
        switch (this.nAlignment)
        {
          case TextAlignment.Center:
          case TextAlignment.Right:
            // Mirrored layouts crop from the right end of the source; unmirrored Center and Right
            // keep source X at 0.
            if (!bIsMirrored)
              break;
            srcRect.X = realImageWidth - srcRect.Width;
            break;
          case TextAlignment.Left:
            if (bIsMirrored)
            {
              srcRect.X = realImageWidth - srcRect.Width;
            }
            else
            {
              // Left alignment when unmirrored moves the destination left by the full image width,
              // but never past rc.X.
              destRect.X -= realImageWidth;
              if (destRect.X < rc.X)
                destRect.X = rc.X;
            }
            break;
        }
      }
      else
      {
        srcRect.Width = realImageWidth;
        destRect.Width = ImageWidth;

        //the source and dest alignment will always be sync'ed
        if (item.YChanged)
        {
          switch (this.nAlignment)
          {
            case TextAlignment.Center:
              // Centers in rc, offset by rcbar.X. Example: rc width 100, image 32, rcbar.X 10
              // gives 50 - 16 + 10 = 44.
              destRect.X = rc.Width / 2 - ImageWidth / 2 + rcbar.X;
              break;
            case TextAlignment.Right:
              if (bIsMirrored)
                destRect.X = rc.X;
              else
                destRect.X = rc.Width - ImageWidth + rcbar.X;
              break;
            case TextAlignment.Left:
              if (bIsMirrored)
                destRect.X = rc.X + rc.Width - ImageWidth;
              else
                destRect.X = rcbar.X;
              break;
          }
        }
      }
    }

    private void LocateImageDestination(GroupBarItem item, Rectangle rc, bool bIsMirrored,
      int ImageWidth, ref Rectangle destRect)
    {

      // A collapsed bar centers the image horizontally in rc. Example: rc.X 0, width 40, image 24
      // gives X 8.
      if (this.Collapsed)
      {
        destRect.X = rc.X + (rc.Width - ImageWidth) / 2;
      }
      else
      {
        this.LocateImageDestinationExpanded(item, rc, bIsMirrored, ImageWidth, ref destRect);
      }
    }

    /// <summary>
    /// With YChanged, the position depends on alignment: Center and unmirrored Left move 4 left of
    /// the text start, Right snaps to rc.X, and mirrored Left goes to the right edge. Then it is
    /// clamped to rc.X and moved one pixel right when mirrored.
    /// </summary>
    private void LocateImageDestinationExpanded(GroupBarItem item, Rectangle rc,
      bool bIsMirrored, int ImageWidth, ref Rectangle destRect)
    {
      if (item.YChanged)
      {
        switch (this.nAlignment)
        {
          case TextAlignment.Center:
            destRect.X -= 4;
            break;
          case TextAlignment.Right:
            destRect.X = rc.X;
            break;
          case TextAlignment.Left:
            if (bIsMirrored)
              destRect.X = rc.X + rc.Width - ImageWidth;
            else
              destRect.X -= 4;
            break;
        }
        if (destRect.X < rc.X)
          destRect.X = rc.X;

        if (bIsMirrored)
          destRect.X += 1;
      }
      else
      {
        //default to the left-top of the item
        if (bIsMirrored)
        {
          //place the text on the right side
          destRect.X = item.IsTextVisible ? destRect.Right + item.Padding : rc.X;
        }

        if (!bIsMirrored)
          destRect.X -= ImageWidth + item.Padding;
        if (destRect.X < rc.X)
          destRect.X = rc.X;
      }
    }

    /// <summary>
    /// srcRect is used only on the grayed path. Enabled images are drawn whole, scaled into
    /// destRect, so source cropping does not apply to them.
    /// </summary>
    [DocumentationExcludeAttribute]
    protected void DrawImageStateHelper(Graphics gph, Image image, Rectangle destRect, 
      RectangleF srcRect , bool bEnabled)
    {

      if (!bEnabled) DrawingUtils.DrawGrayedImage(gph, image, destRect, srcRect);
      else gph.DrawImage(image, destRect);
    }
    /// <summary>
    /// Draws an icon into the give Rectangle
    /// </summary>
    protected virtual void DrawGroupBarIcon(Graphics gph, int nindex, Rectangle rcbar)
    {
      // Unlike images, an icon counts as pushed whenever it is the selected group, and it is
      // always scaled to the bar height minus 4. Example: a 36-high bar and a 32x32 icon give 32
      // by 32.
      GroupBarItem item = this.activeItemsList[nindex] as GroupBarItem;
      #region No Icon
      if (item.Icon == null ||
        rcbar.Width <= 0 || rcbar.Height <= 0)
        return;
      #endregion

      bool bIsMirrored = this.GetIsMirrored();

      #region Determine Item State
      bool bSelected =
        (nindex == this.nHighlightItem && this.eButtonsState == ButtonsState.GroupBarItemPushed) ||
        nindex == this.nSelectedItem;

      this.OffsetIconBar(bSelected, ref rcbar);

      //draw the image
      Rectangle rcImage = rcbar;
      if (bSelected)
      {
        if ((vStyle != VisualStyle.Office2003 && vStyle != VisualStyle.Office2007))
          rcImage.Offset(bIsMirrored ? -1 : 1, 1);
      }

      #endregion

      int width = 0;
      int height = 0;
      float imgScale = 0.0f;

      height = rcbar.Height - 4;
      imgScale = ((float)height / (float)item.Icon.Height);
      width = (int)(imgScale * item.Icon.Width);

      Rectangle rcdest = rcImage;
      RectangleF rcsrc = new Rectangle();

      rcdest = this.CalcTextRect(gph, item, rcdest);

      this.LocateImageDestination(item, rcImage, bIsMirrored, width, ref rcdest);

      this.AppendImageSourceRectLogic(rcImage, width, item, imgScale, bIsMirrored, rcbar, height, item.Icon.Width, item.Icon.Height, item.YChanged, gph, ref rcsrc, ref rcdest);

      bool bEnabled = (item.Enabled && this.Enabled);

      // GDI mode draws the icon handle natively. Otherwise the icon becomes a temporary bitmap on
      // each call, disposed once drawn.
      if (this.m_IconRenderingMode == IconRenderingMode.GDI)
        this.DrawIconStateHelper(gph, item.Icon, rcdest, bEnabled, item);
      else
        using (Bitmap bmp = item.Icon.ToBitmap())
          DrawImageStateHelper(gph, bmp, rcdest, rcsrc, bEnabled);

    }

    /// <summary>
    /// Measures the text width, then places it by alignment. Left starts at nTxtOffset plus the
    /// icon span (iconSize + 4) when there is an icon. Center shifts the centered text by half that
    /// span. Right keeps nTxtOffset on the right. The icon span is c_nIconSize, or the bar height
    /// minus 4 in stacked mode.
    /// </summary>
    [DocumentationExcludeAttribute]
    protected Rectangle CalcTextRectForIcon(Graphics gph, GroupBarItem group, Rectangle rcbar)
    {
      Rectangle rc = rcbar;
      int w = (TextRenderer.MeasureText(group.Text, group.Font, rcbar.Size, ItemTextFormat)).Width;
      int iconSize = c_nIconSize;
      if (bStackedMode)
        iconSize = rcbar.Height - 4;

      switch (nAlignment)
      {

        case TextAlignment.Left:
          rc.X = rcbar.X + nTxtOffset;

          if (group.Icon != null)
            rc.X += iconSize + 4;
          break;
        case TextAlignment.Center:
          rc.X = (rcbar.X + ((rcbar.Width - w) / 2));

          if (group.Icon != null)
            rc.X += (iconSize + 4) / 2;
          break;
        case TextAlignment.Right:
          rc.X = rcbar.X + (rcbar.Width - nTxtOffset - w);
          break;
      }
      rc.Width = w;
      //if mirrored, offset and reposition the image and text rect
      bool bIsMirrored = this.GetIsMirrored();
      // Mirroring reflects the left gap into a right gap. Example: bar 0 to 200, text at 30 and 50
      // wide moves to 200 - 80 = 120.
      if (bIsMirrored)
      {
        int nOffset = rc.Left - rcbar.Left;
        rc.X = rcbar.Right - (nOffset + rc.Width);
      }
      return rc;
    }
    /// <summary>
    /// Disabled icons and enabled non-square icons go through native DrawState on the HDC. No GDI+
    /// drawing may happen on gph between GetHdc and ReleaseHdc. A resized copy is destroyed after
    /// drawing, and comparing handles keeps the original icon from being destroyed.
    /// </summary>
    [DocumentationExcludeAttribute]
    protected void DrawIconStateHelper(Graphics gph, Icon icon, Rectangle rcicon, bool benabled, GroupBarItem item)
    {
      const uint copyReturnOriginal = 0x4;
      if (!benabled)
      {
        //draw the icon using the native ApIs
        IntPtr hDC = gph.GetHdc();
        IntPtr hIconToUse;
        if (icon.Width != rcicon.Width)
          hIconToUse = NativeMethods.CopyImage(icon.Handle, User32.IMAGE_ICON, rcicon.Width, rcicon.Height, copyReturnOriginal);
        else
          hIconToUse = icon.Handle;
        NativeMethods.DrawState(hDC, IntPtr.Zero, null, hIconToUse, IntPtr.Zero, rcicon.Left, rcicon.Top,
          rcicon.Width, rcicon.Height, User32.DST_ICON | User32.DST_PREFIXTEXT | User32.DSS_DISABLED);
        if (hIconToUse != icon.Handle)
          NativeMethods.DestroyIcon(hIconToUse);
        gph.ReleaseHdc(hDC);
      }
      else
      {
        //non-disabled, draw normally        
        if (icon.Width == icon.Height)
          using (System.Drawing.Image img = DrawIconHelper.GetIconToDraw(icon, item))
          {
            gph.DrawImage(img, rcicon);
          }
        else
        {
          //non-standard icon size
          IntPtr hDC = gph.GetHdc();
          IntPtr iconHandle = NativeMethods.CopyImage(icon.Handle, User32.IMAGE_ICON, rcicon.Width, rcicon.Height, copyReturnOriginal);
          NativeMethods.DrawState(hDC, IntPtr.Zero, null, iconHandle, IntPtr.Zero, rcicon.Left, rcicon.Top, rcicon.Width, rcicon.Height, User32.DST_ICON | User32.DST_PREFIXTEXT | User32.DSS_NORMAL);
          if (iconHandle != icon.Handle)
            NativeMethods.DestroyIcon(iconHandle);
          gph.ReleaseHdc(hDC);
        }
      }
    }
    #endregion
    #region Text format
    /// <summary>
    /// Builds a new StringFormat from m_sfmtTextFormat on every access, so callers should dispose
    /// it. Trailing spaces are measured, and mirroring adds right-to-left direction. With that
    /// flag, Near alignment means the right side.
    /// </summary>
    protected StringFormat TextStringFormat
    {
      get
      {
        StringFormat format = new StringFormat(m_sfmtTextFormat);
        format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
        if (this.GetIsMirrored())
          format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
        switch (this.nAlignment)
        {
          case TextAlignment.Left:
            format.Alignment = StringAlignment.Near;
            break;
          case TextAlignment.Center:
            format.Alignment = StringAlignment.Center;
            break;
          case TextAlignment.Right:
            format.Alignment = StringAlignment.Far;
            break;
        }
        return format;
      }
    }
    #endregion
  }
}
