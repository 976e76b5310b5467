/*
 * A WPF dialog for editing an image: rotating it in 90-degree steps, cropping it to a rectangle
 * the user draws, and undoing or redoing those edits. Each edit produces a new BitmapSource that
 * is shown in EditingImage and pushed onto the undo list, and the redo list is cleared. The image
 * passed to the EditingBitmap setter is the first entry of the undo list and is never undone.
 * Dragging on EditPanel draws a selection in an adorner. When the button is released, the
 * selection is clipped to the image and gains handles, and the adorner's own mouse handlers then
 * move or resize it while a half-transparent cover shades the area outside it. Deselect hides the
 * selection and is called before every command, on a new drag, on window resize and on binding
 * updates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RaldaDex
{

  /// <summary>
  /// BitmapEditWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class BitmapEditWindow : Window
  {
    /// <summary>
    /// Frees the GDI bitmap handle that GetHbitmap creates in the EditingBitmap setter.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern bool DeleteObject(IntPtr hObject);

    /// <summary>
    /// アンドゥ用Bitmapリスト
    /// </summary>
    List<BitmapSource> undoBitmapSourceList = new List<BitmapSource>();
    /// <summary>
    /// リドゥ用Bitmapリスト
    /// </summary>
    List<BitmapSource> redoBitmapSourceList = new List<BitmapSource>();

    /// <summary>
    /// EditPanel のアドーナーレイヤー
    /// </summary>
    AdornerLayer adornerLayer;
    /// <summary>
    /// 選択領域表示用アドーナー
    /// </summary>
    SelectingAdorner selectingAdorner;

    public BitmapEditWindow()
    {
      InitializeComponent();
    }

    /// <summary>
    /// ウィンドウロード時
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // These handlers draw a new selection; once a selection exists, the adorner's handlers below
      // take over moving and resizing it.
      EditPanel.MouseLeftButtonDown += new MouseButtonEventHandler(EditPanel_MouseLeftButtonDown);
      EditPanel.MouseMove += new MouseEventHandler(EditPanel_MouseMove);
      EditPanel.MouseLeftButtonUp += new MouseButtonEventHandler(EditPanel_MouseLeftButtonUp);
      EditPanel.LostMouseCapture += new MouseEventHandler(EditPanel_LostMouseCapture);

      adornerLayer = AdornerLayer.GetAdornerLayer(EditPanel);
      // The adorner covers EditPanel and receives its own mouse input, so clicks on an existing
      // selection reach the adorner handlers instead of starting a new drag. It starts hidden
      // until the first drag.
      selectingAdorner = new SelectingAdorner(EditPanel);
      selectingAdorner.MouseLeftButtonDown += new MouseButtonEventHandler(selectingAdorner_MouseLeftButtonDown);
      selectingAdorner.MouseRightButtonDown += new MouseButtonEventHandler(selectingAdorner_MouseRightButtonDown);
      selectingAdorner.MouseMove += new MouseEventHandler(selectingAdorner_MouseMove);
      selectingAdorner.MouseLeftButtonUp += new MouseButtonEventHandler(selectingAdorner_MouseLeftButtonUp);
      selectingAdorner.LostMouseCapture += new MouseEventHandler(selectingAdorner_LostMouseCapture);
      selectingAdorner.Visibility = Visibility.Hidden;
      adornerLayer.Add(selectingAdorner);
    }

    /// <summary>
    /// 編集中のビットマップ
    /// </summary>
    public System.Drawing.Bitmap EditingBitmap
    {
      // Each call encodes the shown image, including any rotation or crop, and returns a new
      // Bitmap that the caller owns and should dispose.
      get
      {
        // EditingImage の Source が BitmapSource だった場合はそれを System.Drawing.Bitmap にして返す
        // EditingImage の Source が BitmapSource 以外だった場合は上手く処理できないので null を返す
        BitmapSource source = EditingImage.Source as BitmapSource;
        if (source == null) { return null; }

        // BMP encoding through a memory stream converts the WPF image into a GDI+ Bitmap.
        BmpBitmapEncoder encoder = new BmpBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(source));

        using (MemoryStream ms = new MemoryStream())
        {
          encoder.Save(ms);
          // The stream must be rewound after saving, or the Bitmap constructor would read from its
          // end.
          ms.Seek(0, SeekOrigin.Begin);

          using (System.Drawing.Bitmap rawBitmap = new System.Drawing.Bitmap(ms))
          {
            // A Bitmap read from a stream needs that stream for its whole life, and ms is disposed
            // as soon as this returns. Copying into a new Bitmap gives the caller an image that no
            // longer depends on the stream; the one read from the stream is disposed here.
            return new System.Drawing.Bitmap(rawBitmap);
          }
        }
      }
      // Setting the image resets both histories and makes it the base entry of the undo list. A
      // null value clears the history but leaves the shown image in place, which disables rotation
      // until a new image is set.
      set
      {
        undoBitmapSourceList.Clear();
        redoBitmapSourceList.Clear();

        if (value != null)
        {
          // GetHbitmap allocates a GDI handle, and the finally block releases it even when the
          // conversion throws.
          IntPtr hBitmap = value.GetHbitmap();
          try
          {
            BitmapSource bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            EditingImage.Source = bitmapSource;
            undoBitmapSourceList.Add(bitmapSource);
            // Asks WPF to re-query CanExecute so the rotation commands become enabled now that the
            // undo list has an entry.
            CommandManager.InvalidateRequerySuggested();
          }
          finally
          {
            DeleteObject(hBitmap);
          }
        }
      }
    }

    #region アンドゥ処理
    /// <summary>
    /// The last undo entry is always the image on screen. Undo moves it to the redo list and shows
    /// the entry before it. Example: undo [A,B,C], redo [] becomes undo [A,B], redo [C], showing B.
    /// </summary>
    private void Undo_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      e.Handled = true;
      Deselect();

      // A count of 1 means only the loaded image is left; it is never moved to the redo list.
      if (undoBitmapSourceList.Count <= 1)
      {
        return;
      }

      // アンドゥ用リストの最後のデータを削除して
      // リドゥ用リストに加える
      int index = undoBitmapSourceList.Count - 1;
      redoBitmapSourceList.Add(undoBitmapSourceList[index]);
      undoBitmapSourceList.RemoveAt(index);

      // After RemoveAt, index equals the new count, so index - 1 is the new last entry.
      EditingImage.Source = undoBitmapSourceList[index - 1];
    }

    private void Undo_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.Handled = true;
      e.CanExecute = undoBitmapSourceList.Count > 1;
    }
    #endregion

    #region リドゥ処理
    /// <summary>
    /// This reverses Undo. Example: undo [A,B], redo [C] becomes undo [A,B,C], redo [], showing C.
    /// Only a new edit or the EditingBitmap setter clears the redo list.
    /// </summary>
    private void Redo_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      e.Handled = true;
      Deselect();
      if (redoBitmapSourceList.Count == 0)
      {
        return;
      }

      // リドゥ用リストの最後のデータを削除して
      // アンドゥ用リストに加える
      int index = redoBitmapSourceList.Count - 1;
      BitmapSource lastImage = redoBitmapSourceList[index];
      undoBitmapSourceList.Add(lastImage);
      redoBitmapSourceList.RemoveAt(index);

      EditingImage.Source = lastImage;
    }

    private void Redo_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.Handled = true;
      e.CanExecute = redoBitmapSourceList.Count > 0;
    }
    #endregion

    #region 回転処理
    public static RoutedCommand LeftRotationCommand = new RoutedCommand();
    private void LeftRotation_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      e.Handled = true;
      Deselect();

      // 編集画像を左に90度回転
      BitmapSource source = EditingImage.Source as BitmapSource;
      // TransformedBitmap rotates clockwise, so 270 degrees turns the picture 90 degrees to the
      // left.
      TransformedBitmap trans = new TransformedBitmap(source, new RotateTransform(270));
      EditingImage.Source = trans;

      // A new edit drops everything that could have been redone, because the redo entries derive
      // from an older state.
      undoBitmapSourceList.Add(trans);
      redoBitmapSourceList.Clear();
    }

    private void LeftRotation_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.Handled = true;
      // The undo list stays empty until a non-null image is set, so this keeps the rotation from
      // running with no BitmapSource to rotate.
      if (undoBitmapSourceList.Count == 0)
      {
        e.CanExecute = false;
        return;
      }
      e.CanExecute = true;
    }

    public static RoutedCommand RightRotationCommand = new RoutedCommand();
    private void RightRotation_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      e.Handled = true;
      Deselect();

      // 編集画像を右に90度回転
      BitmapSource source = EditingImage.Source as BitmapSource;
      // 90 degrees clockwise turns the picture to the right.
      TransformedBitmap trans = new TransformedBitmap(source, new RotateTransform(90));
      EditingImage.Source = trans;

      undoBitmapSourceList.Add(trans);
      redoBitmapSourceList.Clear();
    }

    private void RightRotation_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.Handled = true;
      if (undoBitmapSourceList.Count == 0)
      {
        e.CanExecute = false;
        return;
      }
      e.CanExecute = true;
    }
    #endregion

    #region EditPanel 操作
    #region マウス操作
    /// <summary>
    /// ドラッグ開始時点のEditPanel内座標
    /// </summary>
    Point editStartPoint;
    /// <summary>
    /// 領域指定中か否か
    /// </summary>
    bool isSelecting = false;

    /// <summary>
    /// EditPanelマウスダウン時
    /// </summary>
    private void EditPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Any previous selection is dropped. The mouse is captured so that moves and the button
      // release still arrive when the pointer leaves the panel.
      e.Handled = true;

      Deselect(); // 選択状態を解除

      EditPanel.Focus();
      // マウスキャプチャーを開始し、ドラッグを開始する
      EditPanel.CaptureMouse();
      this.isSelecting = true;
      this.editStartPoint = e.GetPosition(EditPanel);
      // The selection starts as a zero-size rectangle at the press point.
      selectingAdorner.Rect = new Rect(editStartPoint, editStartPoint);
      selectingAdorner.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// EditPanelマウス移動時
    /// </summary>
    private void EditPanel_MouseMove(object sender, MouseEventArgs e)
    {
      // 矩形を変形する
      if (this.isSelecting)
      {
        Point end = e.GetPosition(EditPanel);
        // A Rect built from two points spans both whatever their order, so dragging up or to the
        // left also works.
        selectingAdorner.Rect = new Rect(editStartPoint, end);
      }
    }

    /// <summary>
    /// EditPanelマウスアップ時
    /// </summary>
    private void EditPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      // マウスキャプチャを解除し、ドラッグを終了する
      if (EditPanel.IsMouseCaptured)
      {
        // Releasing the capture raises LostMouseCapture, where the selection is finalized. That
        // handler also runs when capture is lost in other ways.
        EditPanel.ReleaseMouseCapture();
      }
    }

    private void EditPanel_LostMouseCapture(object sender, MouseEventArgs e)
    {
      // There are three outcomes: a click with no movement hides the selection; a drag that
      // overlaps the image is clipped and gets handles, which enables trimming; a drag entirely
      // outside the image is dropped.
      if (this.isSelecting)
      {
        Point end = e.GetPosition(EditPanel);
        // マウスをクリックしただけなら範囲非表示
        if (editStartPoint == end)
        {
          selectingAdorner.Visibility = Visibility.Hidden;
          EditImageCover.Visibility = Visibility.Hidden;
        }
        // マウスにドラッグが行われた
        else if (SelectionAutoResize())
        {
          selectingAdorner.IsResizeHandleVisible = true;
          ImageCoverAutoResize();
          EditImageCover.Visibility = Visibility.Visible;
        }
        // 画像の外にドラッグが行われた
        else
        {
          Deselect();
        }
        this.isSelecting = false;
      }
    }

    /// <summary>
    /// 選択領域を編集中の画像の範囲内に自動修正する
    /// </summary>
    private bool SelectionAutoResize()
    {
      // The adorner rect is in EditPanel coordinates, while topLeft and bottomRight are the same corners in
      // EditingImage pixel coordinates.
      Rect adornerRect = selectingAdorner.Rect;
      // Source Width and Height are compared against these translated corners, so the test and the
      // clipping happen in the image's coordinate space.
      Point topLeft = EditPanel.TranslatePoint(adornerRect.TopLeft, EditingImage);
      Point bottomRight = EditPanel.TranslatePoint(adornerRect.BottomRight, EditingImage);

      // 編集領域に全く被っていない時
      BitmapSource source = EditingImage.Source as BitmapSource;
      // No overlap returns false. A rectangle that exactly touches an edge passes and ends up with
      // zero width or height.
      if (topLeft.Y > source.Height ||
        topLeft.X > source.Width ||
        bottomRight.Y < 0 ||
        bottomRight.X < 0)
      {
        return false;
      }

      // 編集領域に一部被っている時
      double x = topLeft.X < 0 ? adornerRect.Left - topLeft.X : adornerRect.Left;
      double y = topLeft.Y < 0 ? adornerRect.Top - topLeft.Y : adornerRect.Top;
      double left = topLeft.X < 0 ? 0 : topLeft.X;
      double top = topLeft.Y < 0 ? 0 : topLeft.Y;
      // Clamps to the picture's edge, Width. For a picture 200 wide, a right edge at 250
      // becomes 200, so the selection keeps the last column.
      double right = bottomRight.X > source.Width ? source.Width : bottomRight.X;
      double bottom = bottomRight.Y > source.Height ? source.Height : bottomRight.Y;
      double width = right - left;
      double height = bottom - top;
      selectingAdorner.Rect = new Rect(x, y, width, height);
      return true;
    }

    /// <summary>
    /// 選択領域外の半透明領域を自動修正する
    /// </summary>
    private void ImageCoverAutoResize()
    {
      // EditImageCover の行と列を動的に実装することは非常にやりづらい。
      // Window_SizeChanged とかを使い始めると、処理が非対称性を帯びてきたり、
      // 一時変数を持たないといけない箇所が増えるからだ。
      // 周りの緑部分は二重に縁取りされるが一応見栄えは良いので、これで行こうと思う。
      int extraWidth = 30; // px
      // 一番上の行
      EditImageCoverTop.Height = new GridLength(selectingAdorner.Rect.Y - extraWidth);
      // 一番下の行
      EditImageCoverBottom.Height = new GridLength(EditPanel.ActualHeight - selectingAdorner.Rect.Bottom - extraWidth);
      // 一番左の列
      EditImageCoverLeft.Width = new GridLength(selectingAdorner.Rect.X - extraWidth);
      // 一番右の列
      EditImageCoverRight.Width = new GridLength(EditPanel.ActualWidth - selectingAdorner.Rect.Right - extraWidth);
    }
    #endregion

    #region リサイズ用マウス操作
    /// <summary>
    /// This is the state of one adorner drag. The type and the starting rectangle are fixed at
    /// mouse down, and the limits are the image corners in EditPanel coordinates, which bound every
    /// resize and move.
    /// </summary>
    ResizeType resizingType;
    ResizePoint resizingPoint;
    bool isResizing = false;
    bool isMoving = false;

    Rect resizingBeforeRect;
    Point resizingLimitTopLeft;
    Point resizingLimitBottomRight;

    private void selectingAdorner_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      SelectingAdorner adorner = sender as SelectingAdorner;
      if (adorner == null)
      {
        return;
      }

      editStartPoint = e.GetPosition(EditPanel);

      // A press that does not hit a handle returns ResizeType.Void and starts a move. Any other
      // result starts a resize of that edge or corner.
      resizingType = adorner.PointToResizeType(editStartPoint);
      resizingBeforeRect = adorner.Rect;
      resizingLimitTopLeft = EditingImage.TranslatePoint(new Point(0, 0), EditPanel);
      // The limits use the element's ActualWidth and ActualHeight translated into panel
      // coordinates, so they match the adorner's coordinate space.
      resizingLimitBottomRight = EditingImage.TranslatePoint(new Point(EditingImage.ActualWidth, EditingImage.ActualHeight), EditPanel);
      adorner.CaptureMouse();
      if (resizingType == ResizeType.Void)
      {
        isMoving = true;
      }
      else
      {
        isResizing = true;
        // 移動操作はサイズの中心を判定しないため処理が多すぎるので省かれている
        resizingPoint = adorner.PointToResizePoint(editStartPoint);
      }
      this.Focus();
      e.Handled = true;
    }

    private void selectingAdorner_MouseMove(object sender, MouseEventArgs e)
    {
      e.Handled = true;

      if (!this.isResizing && !this.isMoving)
      {
        return;
      }

      SelectingAdorner adorner = sender as SelectingAdorner;
      if (adorner == null)
      {
        return;
      }
      Point point = e.GetPosition(EditPanel);

      // The change is measured from the press point and applied to the rectangle as it was at
      // mouse down. Each event therefore recomputes the result from scratch instead of adding to
      // the previous move.
      double horizontalChange = point.X - editStartPoint.X;
      double verticalChange = point.Y - editStartPoint.Y;

      // Rect is a struct, so newRect is a copy. The local functions below capture and modify this
      // copy, not resizingBeforeRect.
      Rect newRect = resizingBeforeRect;

      #region 名前付きローカル関数式メソッド定義
      // The top edge follows the pointer, clamped between the image top and the original bottom.
      // Crossing the bottom collapses the height to 0 instead of flipping the rectangle. Example:
      // Y 100, height 50, limit 40, change -80 gives Y 40, height 110.
      Action ResizeTop = () =>
      {
        if (newRect.Y + verticalChange < resizingLimitTopLeft.Y)
        {
          newRect.Y = resizingLimitTopLeft.Y;
          newRect.Height = resizingBeforeRect.Bottom - resizingLimitTopLeft.Y;
        }
        else if (newRect.Y + verticalChange > resizingBeforeRect.Bottom)
        {
          newRect.Y = resizingBeforeRect.Bottom;
          newRect.Height = 0;
        }
        else
        {
          newRect.Y += verticalChange;
          newRect.Height -= verticalChange;
        }
      };
      // The bottom edge is clamped between the original top and the image bottom. Example: Y 100,
      // height 50, limit 300, change +200 gives height 200.
      Action ResizeBottom = () =>
      {
        if (newRect.Bottom + verticalChange < resizingBeforeRect.Y)
        {
          newRect.Height = 0;
        }
        else if (newRect.Bottom + verticalChange > resizingLimitBottomRight.Y)
        {
          newRect.Height = resizingLimitBottomRight.Y - resizingBeforeRect.Y;
        }
        else
        {
          newRect.Height += verticalChange;
        }
      };
      // The left edge works like ResizeTop on the horizontal axis, clamped between the image's
      // left side and the original right edge.
      Action ResizeLeft = () =>
      {
        if (newRect.X + horizontalChange < resizingLimitTopLeft.X)
        {
          newRect.X = resizingLimitTopLeft.X;
          newRect.Width = resizingBeforeRect.Right - resizingLimitTopLeft.X;
        }
        else if (newRect.X + horizontalChange > resizingBeforeRect.Right)
        {
          newRect.X = resizingBeforeRect.Right;
          newRect.Width = 0;
        }
        else
        {
          newRect.X += horizontalChange;
          newRect.Width -= horizontalChange;
        }
      };
      // The right edge works like ResizeBottom on the horizontal axis.
      Action ResizeRight = () =>
      {
        if (newRect.Right + horizontalChange < resizingBeforeRect.X)
        {
          newRect.Width = 0;
        }
        else if (newRect.Right + horizontalChange > resizingLimitBottomRight.X)
        {
          newRect.Width = resizingLimitBottomRight.X - resizingBeforeRect.X;
        }
        else
        {
          newRect.Width += horizontalChange;
        }
      };
      #endregion

      if (isResizing)
      {
        // リサイズ処理
        switch (resizingType)
        {
          case ResizeType.Top:
            ResizeTop();
            break;
          case ResizeType.Bottom:
            ResizeBottom();
            break;
          case ResizeType.Left:
            ResizeLeft();
            break;
          case ResizeType.Right:
            ResizeRight();
            break;
          // A corner resize applies two edge functions. One changes vertical fields and the other
          // horizontal ones, so their order does not matter. Values without a case, such as All,
          // leave the rectangle unchanged.
          case ResizeType.TopLeft:
            ResizeTop();
            ResizeLeft();
            break;
          case ResizeType.TopRight:
            ResizeTop();
            ResizeRight();
            break;
          case ResizeType.BottomLeft:
            ResizeBottom();
            ResizeLeft();
            break;
          case ResizeType.BottomRight:
            ResizeBottom();
            ResizeRight();
            break;
          default:
            break;
        }
      }
      else if (isMoving)
      {
        // 縦方向移動処理
        if (newRect.Y + verticalChange < resizingLimitTopLeft.Y)
        {
          newRect.Y = resizingLimitTopLeft.Y;
        }
        else if (newRect.Bottom + verticalChange > resizingLimitBottomRight.Y)
        {
          newRect.Y = resizingLimitBottomRight.Y - newRect.Height;
        }
        else
        {
          newRect.Y += verticalChange;
        }

        // 横方向移動処理
        if (newRect.X + horizontalChange < resizingLimitTopLeft.X)
        {
          newRect.X = resizingLimitTopLeft.X;
        }
        else if (newRect.Right + horizontalChange > resizingLimitBottomRight.X)
        {
          newRect.X = resizingLimitBottomRight.X - newRect.Width;
        }
        else
        {
          newRect.X += horizontalChange;
        }
      }
      // The cover is recomputed on every move so that the shading follows the rectangle.
      adorner.Rect = newRect;

      // EditImageCoverの処理
      ImageCoverAutoResize();
    }

    private void selectingAdorner_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
      SelectingAdorner adorner = sender as SelectingAdorner;
      if (adorner == null)
      {
        return;
      }
      // The adorner holds the capture only during a left-button drag, so a right click at any
      // other time does nothing.
      if (adorner.IsMouseCaptured)
      {
        // Releasing the capture clears both flags (LostMouseCapture), so they are read before it.
        if (isResizing || isMoving)
        {
          // 矩形サイズの変更を揉み消す
          adorner.Rect = resizingBeforeRect;
          ImageCoverAutoResize();
        }
        adorner.ReleaseMouseCapture();
      }
    }

    private void selectingAdorner_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      SelectingAdorner adorner = sender as SelectingAdorner;
      if (adorner == null)
      {
        return;
      }
      if (adorner.IsMouseCaptured)
      {
        // The flags are cleared in LostMouseCapture. The selection stays visible with its handles
        // for trimming.
        adorner.ReleaseMouseCapture();
      }
    }

    private void selectingAdorner_LostMouseCapture(object sender, MouseEventArgs e)
    {
      // Both flags are reset whatever ended the capture, so a later mouse move without a press
      // changes nothing.
      isResizing = isMoving = false;
    }
    #endregion
    #endregion

    #region トリミング処理
    public static RoutedCommand TrimmingCommand = new RoutedCommand();
    private void Trimming_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      e.Handled = true;

      // Deselect only hides the adorner and keeps its Rect, so the area can still be read after
      // the call.
      Deselect();

      BitmapSource source = EditingImage.Source as BitmapSource;

      Rect area = selectingAdorner.Rect;

      // 画像に不正な領域を含んだ状態で CroppedBitmap を作ると
      // XamlParseException が吐かれるので、範囲の修正を行う。
      Point top = EditPanel.TranslatePoint(area.TopLeft, EditingImage);
      Point bottom = EditPanel.TranslatePoint(area.BottomRight, EditingImage);

      // The corners are clamped into the picture in image pixels and then truncated to int; the
      // bottom-right corner is exclusive, so a selection up to the edge keeps the last column and row.
      // Corners (10.7, 5.2) and (80.9, 40.5) give Int32Rect(10, 5, 70, 35).
      if (top.X < 0) { top.X = 0; }
      if (top.Y < 0) { top.Y = 0; }
      if (bottom.X > source.Width) { bottom.X = source.Width; }
      if (bottom.Y > source.Height) { bottom.Y = source.Height; }

      Int32Rect rect = new Int32Rect((int)top.X, (int)top.Y, (int)(bottom.X - top.X), (int)(bottom.Y - top.Y));

      // The cropped image becomes a new undo entry like any other edit.
      CroppedBitmap crop = new CroppedBitmap(source, rect);

      EditingImage.Source = crop;
      undoBitmapSourceList.Add(crop);
      redoBitmapSourceList.Clear();
    }

    private void Trimming_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.Handled = true;
      // Trimming is enabled only while the handles are shown. That is from a drag that overlapped
      // the image until the next Deselect.
      if (selectingAdorner != null && selectingAdorner.IsResizeHandleVisible)
      {
        e.CanExecute = true;
      }
      else
      {
        e.CanExecute = false;
      }
    }
    #endregion

    #region 各種マウス操作解除処理
    /// <summary>
    /// ウィンドウサイズが変わった時に選択状態を解除する
    /// </summary>
    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // The selection is stored in panel coordinates, so it is dropped when a resize can move the
      // image within the panel.
      Deselect();
    }

    /// <summary>
    /// OK処理
    /// </summary>
    public static RoutedCommand OKCommand = new RoutedCommand();
    private void OK_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      e.Handled = true;

      Deselect();

      // ダイアログのOKボタンを擬似押下する
      DialogResult = true;
    }

    private void OK_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.Handled = true;
      // OK stays disabled until at least one edit exists beyond the loaded image. Undoing back to
      // that image disables it again.
      e.CanExecute = undoBitmapSourceList.Count > 1;
    }

    #region Deselect処理
    private void Deselect()
    {
      // The null checks let this run before Window_Loaded has created the adorner.
      if (selectingAdorner != null)
      {
        selectingAdorner.Visibility = Visibility.Hidden;
        // リサイズ操作とかムーブ操作は範囲指定し直しが要るので、こっちは解除
        selectingAdorner.IsResizeHandleVisible = false;
      }
      if (EditImageCover != null)
      {
        EditImageCover.Visibility = Visibility.Hidden;
      }
    }
    #endregion

    /// <summary>
    /// TargetUpdated（編集中の画像が更新された）
    /// </summary>
    private void EditPanel_TargetUpdated(object sender, DataTransferEventArgs e)
    {
      // A binding update on the panel may replace the image the selection was drawn over, so the
      // selection is dropped.
      Deselect();
    }
    #endregion
  }

  #region 列挙型
  /// <summary>
  /// リサイズ範囲ポイント
  /// </summary>
  public enum ResizePoint
  {
    /// <summary>
    /// Void marks the absence of a point, below the numbered values.
    /// </summary>
    Void = -1,
    Point1 = 0,
    Point2,
    Point3,
  };

  /// <summary>
  /// リサイズタイプ
  /// </summary>
  public enum ResizeType
  {
    /// <summary>
    /// Void is what PointToResizeType returns for a press that does not hit a handle, which starts
    /// a move instead of a resize.
    /// </summary>
    Void = -1,
    Top = 0,
    Bottom,
    Left,
    Right,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
    All,
  };
  #endregion
}
