/*
 * Builds the box-library window: a tree of box categories and a list of the boxes under the
 * selected node. BindTree adds fixed category nodes, plus leaf levels from Boxes2WCF.LvData when
 * that data is already loaded. Selecting a node aborts any earlier worker thread and starts
 * GetBoxList on a new one. GetBoxList gathers box IDs into the shared _listViewData through
 * InputListViewData, sorts them, and has _lvc draw them on the UI thread. Renaming a child of the
 * custom node moves its _libClient entry to the new key and saves it to XML; the ref overload of
 * GetBoxList collects boxes while skipping IDs the caller already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Belvotra.PackMage.Common;

using Belvotra.PackMage.Connect2WCF.ServiceReference;

namespace Belvotra.PackMage.Client
{
    public partial class BoxLibrary : Form
    {
        #region Baby on the Way! Don't delete!

        /// <summary>
        /// 构造树节点
        /// </summary>
        private void BindTree()
        {
            // Clearing first lets BindTree run again without duplicating the fixed category nodes.
            btForm.tvBoxType.Nodes.Clear();

            TreeNode nodeAll = new TreeNode(msgAll);
            nodeAll.Tag = ALL;
            this.btForm.tvBoxType.Nodes.Add(nodeAll);

            TreeNode nodeHisBox = new TreeNode(this.msgHistory);
            nodeHisBox.Tag = HISTORY;
            nodeAll.Nodes.Add(nodeHisBox);

            // _myNode is kept in a field because label editing only allows renaming its direct
            // children, and the leaf levels are attached to it below.
            this._myNode = new TreeNode(msgType2.Text);
            this._myNode.Tag = DIY;
            nodeAll.Nodes.Add(this._myNode);

            // GetBoxes is started as a task, so the rest of the tree is built without waiting for
            // it.
            StaticMethods.RunTask(this.GetBoxes);

            TreeNode myNode = new TreeNode(msgFolder);
            myNode.Tag = MY;
            TreeNode tmpNode = new TreeNode(msgTemplates);
            tmpNode.Tag = MYLIB;
            TreeNode myNodeFrom = new TreeNode(msgSent);
            myNodeFrom.Tag = MYSEND;
            TreeNode myNodeTo = new TreeNode(msgReceived);
            myNodeTo.Tag = MYREC;

            myNode.Nodes.Add(tmpNode);
            myNode.Nodes.Add(myNodeFrom);
            myNode.Nodes.Add(myNodeTo);

            nodeAll.Nodes.Add(myNode);
            myNode.Expand();

            //库存中所有能用的料盒
            Action<LevelData[]> act = s =>
            {
                // Only leaf levels become children of the custom node. Each one uses the level
                // number as both key and Tag, and that number reaches GetBoxList as levelNO.
                foreach (var item in (from t in s
                                      where (t.Is_Leaf == true)
                                      select t).ToList())
                {
                    this._myNode.Nodes.Add(item.Level_No, item.Level_Name).Tag = item.Level_No;
                }
            };

            if (Boxes2WCF.LvData != null)
                act.Invoke(Boxes2WCF.LvData);
            else
            {
                // actree is declared as null first so the lambda can call itself. Each time the
                // GetLevel callback runs, it increments tryTimes and repeats the request while the
                // count is under 2. So the first callback sets it to 1 and retries, and the second
                // sets it to 2 and stops: at most two GetLevel requests.
                Action actree = null;
                int tryTimes = 0;
                actree = () =>
                {
                    if (tryTimes < 2)
                        Boxes2WCF.GetLevel(false, () =>
                        {
                            tryTimes++;
                            if (tryTimes < 2)
                            {
                                actree.Invoke();
                            }

                        });
                };
                actree.Invoke();
            }
            nodeAll.Expand();

        }

        /// <summary>
        /// 选择节点，刷新
        /// </summary>
        private void tvBoxType_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SysRemoveFromType = null;
            if (btForm.tvBoxType.SelectedNode != null)
            {
                ClearDetail();
                // The Tag holds either one of the fixed category constants or a level number, and
                // GetBoxList switches on that value.
                _levelNO = btForm.tvBoxType.SelectedNode.Tag as string;
                // Aborting the previous worker keeps an older selection from adding its boxes to
                // the list being built for the new one.
                if (this._getBoxList != null)
                    this._getBoxList.Abort();
                this._getBoxList = StaticMethods.RunThread(() => GetBoxList(_levelNO, false));
            }
        }

        /// <summary>
        /// 更改美式名
        /// </summary>
        private void tvBoxType_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Only direct children of _myNode may be renamed. WinForms passes a null Label when
            // the edit ended without a change, so the forbidden message appears only for a real
            // rename attempt.
            if ((e.Node.Level == 0) || (e.Node.Parent != _myNode))
            {
                e.CancelEdit = true;
                if (e.Label != null)
                    MessageBox.Show(msgForbid.Text);
            }
            else if (string.IsNullOrWhiteSpace(e.Label))
            {
                // A blank name is cancelled silently, with no message.
                e.CancelEdit = true;
                return;
            }
            else if (_libClient.ContainsKey(DIY + e.Label))
            {
                // Names are unique as DIY + label keys, so renaming to an existing name is
                // refused.
                e.CancelEdit = true;
                MessageBox.Show(msgHad.Text);
            }
            else
            {
                // The stored comma-separated box list moves to the new key. If the old name had no
                // entry, nothing moves, but the Tag still changes and the file is still saved.
                if (_libClient.ContainsKey(DIY + e.Node.Text))
                {
                    string value = _libClient[DIY + e.Node.Text];
                    _libClient.Remove(DIY + e.Node.Text);
                    _libClient.Add(DIY + e.Label, value);
                }
                e.Node.Tag = DIY + e.Label;
                // The whole dictionary is written out, so the rename persists across runs.
                XmlFile.SaveLib(_libClient);
            }
        }

        /// <summary>
        /// 獲取料盒列表
        /// </summary>
        /// <param name="levelNO">節點編號</param>
        /// <param name="isSys">系統節點，帶Box_Level</param>
        private void GetBoxList(string levelNO, bool isSys = false)
        {
            // The background is reset to white because an earlier isSys selection may have turned
            // it gray.
            StaticMethods.InvokeRun(() => this.lvBoxList.BackColor = System.Drawing.Color.White, this);
            // Without level data nothing can be resolved, so a load is requested and the method
            // returns without filling the list.
            if (Boxes2WCF.LvData == null || Boxes2WCF.BoxLv == null)
            {
                Boxes2WCF.GetLevel(false);
                return;
            }
            try
            {
                // Sort keys: a box in _boxDataItem gets "a" if Flag is set, otherwise "b", then
                // SortSrt and the ID. A template gets "a00000" when Box_From equals Box_To,
                // otherwise "b00000". Anything else gets "b" plus the ID. For example, Flag true,
                // SortSrt "003" and ID "K7" give "a003K7", which sorts ahead of "bK7". A
                // comparison that throws counts as equal.
                Action act = () =>
                {
                    this._listViewData.Sort((DataItem x, DataItem y) =>
                    {
                        try
                        {
                            string xx = "b" + x.BoxID;
                            string yy = "b" + y.BoxID;
                            if (Boxes2WCF._boxDataItem.ContainsKey(x.BoxID))
                            {
                                if (Boxes2WCF._boxDataItem[x.BoxID].Flag)
                                    xx = "a" + Boxes2WCF._boxDataItem[x.BoxID].SortSrt + x.BoxID;
                                else
                                    xx = "b" + Boxes2WCF._boxDataItem[x.BoxID].SortSrt + x.BoxID;
                            }
                            else if (Boxes2WCF.ChatBoxTemplates.ContainsKey(x.BoxID))
                            {
                                if (Boxes2WCF.ChatBoxTemplates[x.BoxID].Box_From.Equals(Boxes2WCF.ChatBoxTemplates[x.BoxID].Box_To))
                                    xx = "a00000" + x.BoxID;
                                else
                                    xx = "b00000" + x.BoxID;
                            }

                            if (Boxes2WCF._boxDataItem.ContainsKey(y.BoxID))
                            {
                                if (Boxes2WCF._boxDataItem[y.BoxID].Flag)
                                    yy = "a" + Boxes2WCF._boxDataItem[y.BoxID].SortSrt + y.BoxID;
                                else
                                    yy = "b" + Boxes2WCF._boxDataItem[y.BoxID].SortSrt + y.BoxID;
                            }
                            else if (Boxes2WCF.ChatBoxTemplates.ContainsKey(y.BoxID))
                            {
                                if (Boxes2WCF.ChatBoxTemplates[y.BoxID].Box_From.Equals(Boxes2WCF.ChatBoxTemplates[y.BoxID].Box_To))
                                    yy = "a00000" + y.BoxID;
                                else
                                    yy = "b00000" + y.BoxID;
                            }

                            return xx.CompareTo(yy);
                        }
                        catch { return 0; }
                    });
                    // The sorted data goes to _lvc, and the image items are generated through
                    // InvokeRun so the control is touched on the UI thread.
                    this._lvc.Data = _listViewData;
                    StaticMethods.InvokeRun(() => this._lvc.GenerateImageItems(), this);

                };
                // The old list is cleared before any case adds entries.
                ClearListView();

                switch (levelNO)
                {
                    // Only boxes whose Flag is set are listed here.
                    case CANUSED:
                        #region 所有能用
                        foreach (var p in Boxes2WCF._boxDataItem)
                        {
                            var value=p.Value;
                            if (value.Flag)
                                InputListViewData(p.Key);
                        }
                        act();
                        #endregion
                        return;
                    case MY:
                        // Every chat-box template is listed, entered by its Description rather
                        // than its dictionary key.
                        foreach (var chatBox in Boxes2WCF.ChatBoxTemplates)
                        {
                            ChatBox cBox = chatBox.Value;
                            InputListViewData(cBox.Description);
                        }
                        act();
                        return;
                    case MYLIB:
                        #region 自建料盒
                        // Templates whose sender equals their receiver are the user's own saved
                        // boxes.
                        var BoxTemp = (from t in Boxes2WCF.ChatBoxTemplates
                                       where t.Value.Box_From.Equals(t.Value.Box_To)
                                       select t).ToList();

                        //需要有Description属性
                        foreach (var chatBox in BoxTemp)
                        {
                            ChatBox cBox = chatBox.Value;
                            InputListViewData(cBox.Description);
                        }
                        act();
                        #endregion
                        return;
                    case MYSEND:
                        #region 我发出的
                        // Templates sent by the current user (Code1) to someone else.
                        var BoxFrom = (from t in Boxes2WCF.ChatBoxTemplates
                                       where (t.Value.Box_From.Equals(Program.Data.User.Code1)) && (!t.Value.Box_From.Equals(t.Value.Box_To))
                                       select t).ToList();

                        //需要有Description属性
                        foreach (var chatBox in BoxFrom)
                        {
                            ChatBox cBox = chatBox.Value;
                            InputListViewData(cBox.Description);
                        }
                        act();
                        #endregion
                        return;
                    case MYREC:
                        #region 我收到的
                        // Templates received by the current user from someone else.
                        var BoxTo = (from t in Boxes2WCF.ChatBoxTemplates
                                     where (t.Value.Box_To.Equals(Program.Data.User.Code1)) && (!t.Value.Box_From.Equals(t.Value.Box_To))
                                     select t).ToList();
                        //需要有Description属性
                        foreach (var chatBox in BoxTo)
                        {
                            ChatBox cBox = chatBox.Value;
                            InputListViewData(cBox.Description);
                        }
                        act();
                        #endregion
                        return;
                    case ALL:
                        // Every known box is listed, with its key uppercased.
                        foreach (var p in Boxes2WCF._boxDataItem)
                        {
                            InputListViewData(p.Key.ToUpper());
                        }
                        act();
                        return;
                    case HISTORY:
                        // History is listed in the order GetBoxesHistory returns it; act is not
                        // called, so this case is never re-sorted.
                        var boxes = Boxes2WCF.GetBoxesHistory();
                        foreach (var p in boxes)
                        {
                            InputListViewData(p.Box_ID.ToUpper());
                        }
                        this._lvc.Data = _listViewData;
                        StaticMethods.InvokeRun(() => this._lvc.GenerateImageItems(), this);

                        return;
                    default:
                        #region 得到相关料盒并在客户端显示
                        // For the custom library, a tag equal to DIY gathers every _libClient
                        // entry, while any other key shows just its own entry. Values are
                        // comma-separated, and empty pieces are skipped, so "A,,B," yields A and
                        // B.
                        if (levelNO.ContainsStr(DIY))
                        {
                            if (levelNO.Equals(DIY))
                            {
                                foreach (var p in _libClient)
                                {
                                    string[] boxIDs = p.Value.Split(',');
                                    foreach (string item in boxIDs)
                                    {
                                        if (string.IsNullOrEmpty(item)) continue;
                                        InputListViewData(item);
                                    }
                                }
                            }
                            else if (_libClient.ContainsKey(levelNO))
                            {
                                string[] boxIDs = _libClient[levelNO].Split(',');
                                foreach (string item in boxIDs)
                                {
                                    if (string.IsNullOrEmpty(item)) continue;
                                    InputListViewData(item);
                                }
                            }
                            act();
                            return;
                        }

                        // With isSys set, a level that has children in LvData but also its own
                        // rows in BoxLv shows only those rows, on a gray background, instead of
                        // descending. The tree selection handler always passes false.
                        if (isSys)
                        {
                            if (Boxes2WCF.LvData.Any(x => x.Parent_Level_NO == levelNO))
                            {
                                var l2 = (from t in Boxes2WCF.BoxLv where t.Level_NO == levelNO select t).ToList();
                                if (l2.Count() > 0)
                                {
                                    #region 不允许用料盒的节点的背景颜色变灰
                                    StaticMethods.InvokeRun(() => this.lvBoxList.BackColor = System.Drawing.Color.Gray, this);
                                    #endregion
                                    foreach (var p in l2)
                                    {
                                        InputListViewData(p.Box_ID.ToUpper());
                                    }
                                    act();
                                    return;
                                }
                            }
                        }

                        // act1 walks the level tree depth first, with children in Sort order, and
                        // takes boxes only from levels that have no children. For example, level 1
                        // with children 1a (boxes X, Y) and 1b (whose child 1b1 holds Z) yields X,
                        // Y, Z.
                        Action<List<LevelData>> act1 = null;
                        act1 = s =>
                        {
                            foreach (var item in s)
                            {
                                var l1 = (from t in Boxes2WCF.LvData where (t.Parent_Level_NO == item.Level_NO) orderby t.Sort select t).ToList();
                                if (l1.Count() > 0)
                                    act1(l1);
                                else
                                {
                                    var l2 = (from t in Boxes2WCF.BoxLv where t.Level_NO == item.Level_NO select t).ToList();
                                    if (l2.Count() > 0)
                                    {
                                        foreach (var p in l2)
                                        {
                                            InputListViewData(p.Box_ID.ToUpper());
                                        }
                                    }
                                }
                            }
                        };
                        // A selected level with no children is itself a leaf, so its own BoxLv
                        // rows are listed. Duplicates are not removed on this path.
                        var l = (from t in Boxes2WCF.LvData where (t.Parent_Level_NO == levelNO) orderby t.Sort select t).ToList();
                        if (l.Count > 0)
                            act1(l);
                        else
                        {
                            var l2 = (from t in Boxes2WCF.BoxLv where t.Level_NO == levelNO select t).ToList();
                            if (l2.Count() > 0)
                            {
                                foreach (var p in l2)
                                {
                                    InputListViewData(p.Box_ID.ToUpper());
                                }
                            }
                        }
                        #endregion
                        break;
                }

                // Only the default case falls through to here; it sorts and redraws like the other
                // cases.
                act();

            }
            catch
            {
                // On any exception the message is only logged, and the list is neither sorted nor
                // handed to _lvc.
                Console.WriteLine("-->GetBoxList 出错");
            }
        }

        /// <summary>
        /// 获取料盒列表
        /// </summary>
        /// <param name="levelNO">join得到的所有句柄</param>
        /// <param name="havBoxes">已经有的句柄</param>
        private void GetBoxList(string levelNO, ref List<string> havBoxes)
        {
            // Uses the same leaf-only walk as the other overload, but adds each box only once.
            // havBoxes carries the IDs already listed, and the updated set goes back through ref.
            // Nothing here sorts the data or hands it to _lvc.
            StaticMethods.InvokeRun(() => this.lvBoxList.BackColor = System.Drawing.Color.White, this);
            // Unlike the other overload, missing level data triggers no load request, and havBoxes
            // is left unchanged.
            if (Boxes2WCF.LvData == null || Boxes2WCF.BoxLv == null)
                return;

            // The method works on a copy. The copy is written back at the end even after an
            // exception, so IDs added before a failure are kept.
            List<string> boxes = havBoxes.ToList();

            try
            {
                Action<IEnumerable<LevelData>> act = null;
                act = s =>
                {
                    foreach (var item in s)
                    {
                        // l1 is a deferred query: Count() and the recursive foreach each enumerate
                        // it again.
                        var l1 = (from t in Boxes2WCF.LvData where (t.Parent_Level_NO == item.Level_NO) orderby t.Sort select t);
                        if (l1.Count() > 0)
                            act(l1);
                        else
                        {
                            var l2 = from t in Boxes2WCF.BoxLv where t.Level_NO == item.Level_NO select t;
                            if (l2.Count() > 0)
                            {
                                foreach (var p in l2)
                                {
                                    string box = p.Box_ID.ToUpper();
                                    // IDs are uppercased before the Contains check, so only
                                    // uppercase entries in havBoxes can match.
                                    if (!boxes.Contains(box))
                                    {
                                        boxes.Add(box);
                                        InputListViewData(box);
                                    }
                                }
                            }
                        }
                    }
                };
                var l = from t in Boxes2WCF.LvData where (t.Parent_Level_NO == levelNO) orderby t.Sort select t;
                if (l.Count() > 0)
                    act(l);
                else
                {
                    var l2 = from t in Boxes2WCF.BoxLv where t.Level_NO == levelNO select t;
                    if (l2.Count() > 0)
                    {
                        foreach (var p in l2)
                        {
                            string box = p.Box_ID.ToUpper();
                            if (!boxes.Contains(box))
                            {
                                boxes.Add(box);
                                InputListViewData(box);
                            }
                        }
                    }
                }
            }
            catch
            {
                Console.WriteLine("GetBoxList 搜索 出错");
            }

            // Assigning a fresh list means the caller's reference now points to a new object, not
            // the list it passed in.
            havBoxes = boxes.ToList();
        }

        /// <summary>
        /// 输入数据至lsitView中
        /// </summary>
        /// <param name="boxID">料盒编号</param>
        private void InputListViewData(string boxID)
        {
            // Entries go into the shared _listViewData field, which the sort actions later order
            // and hand to _lvc.
            InputListViewData(boxID, ref this._listViewData);
        }
        #endregion
    }
}
