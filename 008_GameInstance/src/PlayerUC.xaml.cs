/*
 * Displays one player's row of bowling frames and handles keyboard and touch editing of its balls
 * and handicap. The model constructor turns the player's stored points into up to ten FrameUC
 * controls plus a trailing total frame. The JSON constructor instead leaves the deserialized
 * Frames to be added to the grid when the control loads. Editing state lives in _editFrame and the
 * slot counter _editScore: InitEditing sets them, SetEditKey and the Select methods move them, and
 * FinishEditing clears edit mode. Each key press rescores from the first frame, and GetInstance
 * writes the frames back into the model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using CommonLibrary;
using MyControl;

namespace GameInstance
{
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PlayerUC : UserControl
    {
        /// <summary>
        /// Model passed to the model constructor; GetInstance updates and returns this same object.
        /// It stays null when the control is built through the JSON constructor.
        /// </summary>
        CommonLibrary.PlayerModel _playerInstance;
        /// <summary>
        /// Frame whose ball is currently selected for editing, or null when no ball is selected or
        /// the handicap is being edited.
        /// </summary>
        FrameUC _editFrame;
        /// <summary>
        /// Eleventh frame, built from the player's total and handicap; it is always added last to
        /// Frames, so loops over Frames.Count - 1 skip it.
        /// </summary>
        FrameUC _totalFrame;
        public bool _isEditingHandycap = false;

        public delegate void RequestToEdit(object sender, PlayerRequestToEditEventArgs e);
        public event RequestToEdit OnRequestToEdit;

        public static readonly DependencyProperty NameProperty =
         DependencyProperty.Register("Name", typeof(string),
         typeof(PlayerUC), new PropertyMetadata());
        /// <summary>
        /// Under MemberSerialization.OptIn only the two JsonProperty members, Name and Frames, are
        /// serialized; TotalPoint and Handicap are not.
        /// </summary>
        [JsonProperty]
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        /// <summary>
        /// Running score of the last frame that could be scored, without handicap;
        /// UpdatePlayerScore sets it.
        /// </summary>
        public int TotalPoint
        {
            get;
            set;
        }
        public int Handicap
        {
            get;
            set;
        }
        /// <summary>
        /// Ball slot across the game: frame = _editScore / 2 and ball = _editScore % 2. In the last
        /// frame (slots 18 to 20) % 3 gives balls 0, 1 and 2, because 18 divides by 3. For example,
        /// slot 7 is frame 3, second ball, and slot 20 is frame 9, third ball.
        /// </summary>
        int _editScore = -1;

        [JsonProperty]
        public List<FrameUC> Frames { get; set; } = new();
        [JsonConstructor]
        public PlayerUC()
        {
            InitializeComponent();
            reload = true;
            // 必ずセットする前にフラグをリロードしたかどうかを確認させること
        }

        public PlayerUC(CommonLibrary.PlayerModel player)
        {
            InitializeComponent();

            _playerInstance = player;

            // Only the first ten points become ball frames, so the total frame lands in the
            // eleventh of the 11 grid columns set in UserControl_Loaded.
            var pointList = Util.DeserializePoints(player.SerializedPoints);
            if (pointList.Count > 0)
            {
                GameType gameType = pointList[0].GameType;
            }

            // A status outside these three keeps the border's default background.
            switch (player.PlayerStatus)
            {
                case PlayerStatus.Waiting:
                    brdMain.Background = System.Windows.Media.Brushes.Orange;
                    break;
                case PlayerStatus.Active:
                    brdMain.Background = System.Windows.Media.Brushes.MediumTurquoise;
                    break;
                case PlayerStatus.Finished:
                    brdMain.Background = System.Windows.Media.Brushes.LightGray;
                    break;
            }

            int pointCount = pointList.Count;

            int frameIndex;
            // totalFrameを別途作るためここは10
            if (pointCount > 10)
                pointCount = 10;

            for (frameIndex = 0; frameIndex < pointCount; frameIndex++)
            {
                FrameUC frame = new FrameUC(pointList[frameIndex], player.Handicap);
                frame.Index = frameIndex;
                frame.OnFrameScoreTouch += FrameControl_OnFrameScoreTouch;

                Frames.Add(frame);
                // AddFrameToView adds Frames[frameIndex], so each frame must already be in Frames
                // at that index; adding it first keeps the two in step.
                AddFrameToView(frame, frameIndex);
                frame.UpdateView();
            }

            _totalFrame = new FrameUC(player.TotalPoint, player.Handicap);
            _totalFrame.OnHandycapTouch += TotalFrame_OnHandycapTouch;
            Frames.Add(_totalFrame);
            // After the loop frameIndex equals pointCount, which is also the total frame's
            // position in Frames.
            AddFrameToView(_totalFrame, frameIndex);
            _totalFrame.UpdateView();

            Name = player.PlayerName;
            TotalPoint = player.TotalPoint;
            Handicap = player.Handicap;
        }

        private void TotalFrame_OnHandycapTouch(object sender, int bn)
        {
            // Touching the handicap raises the same edit request as the checkbox, but with args
            // built from true.
            OnRequestToEdit?.Invoke(this, new PlayerRequestToEditEventArgs(true));
        }

        /// <summary>
        /// Databaseに保存するために使用される。
        /// </summary>
        public PlayerModel GetInstance()
        {
            // Collects the ten ball frames, leaving out the total frame. The game type comes from
            // the first point, or Normal when there are none.
            List<IPoint> pointList = new List<IPoint>();
            for (int i = 0; i < Frames.Count - 1; i++)
            {
                pointList.Add(Frames[i].Point);
            }
            _playerInstance.SerializedPoints = Util.SerializePoints(pointList.Count > 0 ? pointList[0].GameType : GameType.Normal, pointList);

            return _playerInstance;
        }

        public void InitEditing(bool isEditingHadicap)
        {
            // Clears the highlight on the previously selected ball before a new selection is made.
            if (_editFrame != null)
                _editFrame.SetEditMode(-1);

            _isEditingHandycap = isEditingHadicap;

            if (isEditingHadicap)
            {
                _editFrame = null;
                // In handicap mode no ball is selected, so SetEditKey sends keys only to the total
                // frame.
                _totalFrame?.SetEditMode(3);
                return;
            }
            int index = 0;
            bool foundFirstFrame = false;
            // Finds the first incomplete frame. The slot is then frame * 2 plus the number of
            // entered balls, with -1 marking an empty ball. For example, frame 3 with only P1
            // entered gives 6 + 1 = 7, the second ball. Last frame 9 with P1 and P2 entered gives
            // 20, and 20 % 3 = 2 selects the third ball.
            for (int i = 0; i < Frames.Count - 1; i++)
            {
                if (Frames[i].Point.IsCompleted == false)
                {
                    foundFirstFrame = true;
                    break;
                }
                index++;
            }
            if (foundFirstFrame == false)
            {
                index = 0;
            }
            FrameUC editFrame = Frames[index];
            _editScore = index * 2;
            if (editFrame.Point.P1 != -1)
                _editScore++;
            if (editFrame.Point.P2 != -1)
                _editScore++;
            if (editFrame.Point.P3 != -1)
                _editScore++;
            // With every frame completed, frame 0's two balls would count into frame 1's slots, so
            // the count is kept to the slot selected in frame 0.
            if (foundFirstFrame == false)
                _editScore %= 2;
            if (editFrame.Point.Type == PointType.Last)
            {
                editFrame.SetEditMode(_editScore % 3);
            }
            else
            {
                editFrame.SetEditMode(_editScore % 2);
            }

            _editFrame = editFrame;
        }
        public void SelectPreviousScoreToEdit()
        {
            _editFrame.SetEditMode(-1);
            // Stops at slot 0. For example, slot 7 moves to 6, which is frame 3, first ball.
            if (_editScore > 0)
                _editScore--;
            _editFrame = Frames[_editScore / 2];
            _editFrame.SetEditMode(_editScore % 2);
        }

        public void SelectNextScoreToEdit()
        {
            //最初のボールが入っていなければ移動できないようにする。
            if (_editFrame.Point == null || (_editFrame.Point.IsCompleted == false && _editFrame.Point.P1 == -1))
                return;

            // Kept so the selection can be restored when the next frame has no point.
            int _editScore_prev = _editScore;

            _editFrame.SetEditMode(-1);
            _editScore++;

            // The frame index is capped at 9 so the total frame is never selected. Slot 21 (past
            // the third ball of the last frame) is pulled back to 20, so repeated calls stay on
            // the last ball.
            int newFrameIndex = _editScore / 2;
            // TotalFrameを除く
            if(newFrameIndex > 9)
                newFrameIndex = 9;
            _editFrame = Frames[newFrameIndex];

            if (_editScore > 20)
                _editScore = 20;

            if (_editFrame.Point == null)
            {
                _editScore = _editScore_prev;
                _editFrame = Frames[(_editScore) / 2];
                return;
            }
            if(_editFrame.Point.Type == PointType.Last)
            {
                _editFrame.SetEditMode(_editScore % 3);
            }
            else
            {
                _editFrame.SetEditMode(_editScore % 2);
            }

        }

        public void FinishEditing()
        {
            if(_isEditingHandycap)
            {
                Handicap = _totalFrame.Handicap;
                _playerInstance.Handicap = Handicap;
                UpdateTotalFrameSum();
                _totalFrame?.SetEditMode(-1);
            }

            if (_editFrame != null)
                _editFrame.SetEditMode(-1);
        }

        public void SetEditKey(string k)
        {
            // Only digits, "/", "X", "-" and "B" are accepted; any other key is ignored.
            if ((k != "1" && k != "2" && k != "3" && k != "4" && k != "5" && k != "6" && k != "7" && k != "8" && k != "9" && k != "0" && k!="/" && k!="X" && k!="-" && k!="B") )
                return;

            if(_isEditingHandycap)
            {
                // In handicap mode _editFrame is null, so the method returns right after this line
                // without rescoring.
                _totalFrame.EditPoint(k);
            }

            if (_editFrame == null)
                return;

            if (k == "B")
            {
                // "B" deletes a ball only when the selected slot is at or after the last entered
                // ball. In the last frame, ball 2 is always allowed, ball 1 only if P3 is empty,
                // and ball 0 only if P2 is empty. In other frames, ball 0 needs P1 or P2 empty,
                // and ball 1 needs P2 or the next frame's P1 empty. The selection then steps back
                // one slot.
                bool canGoBack = false;
                IPoint p = _editFrame.Point;
                
                if(p.Type == PointType.Last)
                {
                    if ((_editScore % 3 == 2) ||
                        (_editScore % 3 == 1 && p.P3 == -1) ||
                        (_editScore % 3 == 0 && p.P2 == -1))
                        canGoBack = true;
                }
                else
                {
                    if ((_editScore % 2 == 0 && (p.P1 == -1 || p.P2 == -1)) ||
                        (_editScore % 2 == 1 && (_editFrame.Point.P2 == -1 || Frames[_editFrame.Index+1].Point.P1 == -1)))
                        canGoBack = true;
                }

                if (canGoBack == false)
                    return;

                if(_editFrame.Point.Type != PointType.Last)
                {
                    _editFrame.DeleteLastBall(_editScore % 2);
                }
                else
                {
                    _editFrame.DeleteLastBall(_editScore %3);
                }
                SelectPreviousScoreToEdit();
            }
            else
            {
                _editFrame.EditPoint(k);
            }

            // Each key triggers a full rescore and a redraw of every frame, because a changed ball
            // can alter bonuses in earlier frames.
            UpdateTotalFrameSum();
            foreach(var frame in Frames)
            {
                frame.UpdateView();
            }
        }

        public void Unselect()
        {
            chkEdit.IsChecked = false;
        }

        public void UpdateTotalFrameSum()
        {
            // Passes true so every frame and TotalPoint are recomputed from scratch. The returned
            // value already includes the handicap.
            int totalSum = UpdatePlayerScore(true);
            _totalFrame.Sum = totalSum;
            _totalFrame.UpdateView();
        }

        /// <summary>
        /// Walks frames 1 to 10 (the last item of Frames is the total frame) and fills in running
        /// sums. Returns TotalPoint plus Handicap as soon as a frame or a bonus ball it needs is
        /// still missing, so TotalPoint keeps the last finished sum. With isFromFirstFrame every
        /// frame is recalculated and TotalPoint starts again from 0; otherwise only frames that are
        /// incomplete or waiting for the next frame.
        /// </summary>
        public int UpdatePlayerScore(bool isFromFirstFrame = false)
        {
            int prevScore = 0;
            if (isFromFirstFrame)
                TotalPoint = 0;
            for (int i = 0; i < Frames.Count - 1; i++)
            {
                FrameUC f = Frames[i];
                IPoint p = f.Point;

                // 未入力またか、IsWaitForNextFrame（読み込み時のみTrue）が発令している場合は条件に当たる。
                if (isFromFirstFrame || p.IsCompleted == false || p.IsWaitForNextFrame)
                {
                    if (p.IsCompleted == false)
                    {
                        return TotalPoint + Handicap;
                    }


                    if (i > 0)
                    {
                        // Stored sums carry over, so the previous frame's Sum is the cumulative
                        // base even when that frame was not recalculated in this pass.
                        prevScore = Frames[i - 1].Point.Sum;
                    }

                    if (p.Type == PointType.Normal)
                    {
                        if (p.IsStrike || p.IsSpare)
                        {
                            // A strike needs the next two balls. If the next frame is also a
                            // strike, the second ball comes from Frames[i + 2].P1, or from P2 when
                            // the next frame is the last one. For example, strike, strike, then 7
                            // in the next frame gives prev + 20 + 7. A strike followed by 3 and 4
                            // gives prev + 10 + 3 + 4.
                            IPoint nextPoint = Frames[i + 1].Point;
                            if (p.IsStrike)
                            {
                                //未入力状態なら必要項目が入力されるまで合計点はツルツル
                                if (nextPoint.IsCompleted == false)
                                {
                                    return TotalPoint + Handicap;
                                }

                                if (nextPoint.IsStrike)
                                {
                                    if (nextPoint.Type == PointType.Last)
                                    {
                                        if (nextPoint.P2 == -1)
                                            return TotalPoint + Handicap;
                                    }
                                    else
                                    {
                                        if (Frames[i + 2].Point.P1 == -1)
                                            return TotalPoint + Handicap;
                                    }

                                }
                                if (nextPoint.IsStrike)
                                {
                                    if (nextPoint.Type == PointType.Last)
                                    {
                                        p.Sum = prevScore + 20 + nextPoint.P2;
                                    }
                                    else
                                    {
                                        p.Sum = prevScore + 20 + Frames[i + 2].Point.P1;
                                    }
                                }
                                else
                                {
                                    p.Sum = prevScore + 10 + nextPoint.P1 + nextPoint.P2;
                                }
                                p.IsWaitForNextFrame = false;
                                Frames[i].UpdateView();
                            }
                            else if (p.IsSpare && i < 10)
                            {
                                //未入力状態なら必要項目が入力されるまで合計点はツルツル
                                if (nextPoint.P1 == -1)
                                {
                                    return TotalPoint + Handicap;
                                }
                                // A spare adds only the next ball; for example, a spare followed
                                // by 6 gives prev + 16.
                                p.Sum = prevScore + 10 + nextPoint.P1;

                                p.IsWaitForNextFrame = false;
                                Frames[i].UpdateView();
                            }
                        }
                        else
                        {
                            if (i < 10)
                                p.Sum = prevScore + p.P1 + p.P2;
                            p.IsWaitForNextFrame = false;
                            
                        }
                    }
                    else if (p.Type == PointType.Last)
                    {
                        // The last frame earns its bonus balls within itself. A strike adds P2 and
                        // P3 to 10, a spare adds P3, and an open frame adds just P1 and P2.
                        if (p.IsStrike)
                        {
                            if (p.P2 == -1 || p.P3 == -1)
                            {
                                return TotalPoint + Handicap;
                            }
                            p.Sum = prevScore + 10 + p.P2 + p.P3;
                            p.IsWaitForNextFrame = false;
                        }
                        else if (p.IsSpare)
                        {
                            if (p.P3 == -1)
                            {
                                return TotalPoint + Handicap;
                            }
                            p.Sum = prevScore + 10 + p.P3;
                            p.IsWaitForNextFrame = false;
                        }
                        else
                        {
                            p.Sum = prevScore + p.P1 + p.P2;
                            p.IsWaitForNextFrame = false;
                        }
                    }

                    // TotalPoint follows the cumulative sum of the most recently scored frame, so
                    // an early return leaves it at the last complete value.
                    TotalPoint = p.Sum;
                }
            }
            return TotalPoint + Handicap;
        }

        private void FrameControl_OnFrameScoreTouch(object sender, int bn)
        {
            // When no ball is selected, a touch only checks chkEdit and selects nothing.
            if (_editFrame == null || sender == null)
            {
                chkEdit.IsChecked = true;
                return;
            }

            FrameUC fc = (FrameUC)sender;
            // ０を押して未入力だったらタッチされても何もしない。
            if (fc.Index >= _editFrame.Index && _editFrame.Point.IsCompleted == false && _editFrame.Point.P1 == -1)
                return;

            if (fc.Index > _editFrame.Index && _editFrame.Point.IsCompleted == false)
                return;

            // A touched ball must have its earlier balls entered. Ball 1 needs P1, and in the last
            // frame ball 2 needs both P1 and P2.
            if (fc.Point.Type == PointType.Last)
            {
                if (bn == 1 && fc.Point.P1 == -1)
                    return;
                if (bn == 2 && (fc.Point.P1 == -1 || fc.Point.P2 == -1))
                    return;
            }
            else if (bn == 1 && fc.Point.P1 == -1)
            {
                return;
            }

            _editFrame.SetEditMode(-1);
            var editIndex = Frames.FindIndex(f => f == fc);
            // Rebuilds the slot from the touched frame's position, for example frame 4, ball 1
            // gives 9. In the last frame, 18 + bn keeps % 3 equal to bn.
            _editScore = editIndex * 2 + bn;
            fc.SetEditMode(bn);
            _editFrame = fc;
        }

        void AddFrameToView(FrameUC frame, int frame_index)
        {
            frame.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            frame.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            frame.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
            frame.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
            // Adds the frame found at frame_index in Frames, not the frame argument, so the caller
            // must have stored the frame at that index.
            frames_grid.Children.Add(Frames[frame_index]);
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            frames_grid.SetValue(System.Windows.Controls.Primitives.UniformGrid.ColumnsProperty, 11);
            // reload is set only by the JSON constructor, and it is cleared so a repeated Loaded
            // event does not add the frames to the grid twice.
            if (reload)
            {
                reload = false;
                for (int frame_index = 0; frame_index < Frames.Count; frame_index++)
                {
                    AddFrameToView(Frames[frame_index], frame_index);
                }
            }
            for (int i = 0; i < Frames.Count; i++)
            {
                Grid.SetColumn(Frames[i], i + 1);
            }

            player_name_txt.Text = Name;
        }


        private void chkEdit_Checked(object sender, RoutedEventArgs e)
        {
            OnRequestToEdit?.Invoke(this, new PlayerRequestToEditEventArgs());
        }

        public void StartEditing()
        {
            chkEdit.IsEnabled = false;
            player_name_txt.IsEnabled = true;
        }

        public void EnableForNextEditing()
        {
            chkEdit.IsEnabled = true;
            player_name_txt.IsEnabled = false;
            // Clearing the selection sends later frame touches down the path that checks chkEdit.
            _editFrame = null;
        }

        private void player_name_txt_OnCloseOnScreenKeyboard(object sender, bool isEscaped)
        {
            // When the keyboard is closed with escape, the model keeps its previous name.
            if (isEscaped)
                return;

            _playerInstance.PlayerName = player_name_txt.Text;
        }

        private void player_name_txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            e.Handled = true;
            // Empty text is not copied, so clearing the box does not blank the model's name.
            if (player_name_txt.Text.Length > 0)
            {
                if(_playerInstance != null)
                {
                    _playerInstance.PlayerName = player_name_txt.Text;
                }

            }
        }
        private bool reload = false;
    }
}
