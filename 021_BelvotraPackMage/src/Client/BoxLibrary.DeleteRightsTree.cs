/*
 * Handles the box library form's delete, permission, folder tree and preview actions. Deleting a
 * box either has the server delete it and then clears the local .zwBox file and cache entry, or
 * hands a chat box to the chat delete callback; both paths then drop its key from
 * Boxes2WCF.ChatBoxTemplates. The permission action sends all selected box keys in one
 * asynchronous request and lowers a purchase order count on success. The level tree is built
 * recursively under nodeAll from server data, or filled offline from the XML library, with UI
 * changes passed through StaticMethods.InvokeRun. Preview images come from a temp cache, a preview
 * loader or the box's own picture bytes.
 */
using Belvotra.PackMage.Chat;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.MultiLanguage;
using GraphObject;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    public partial class BoxLibrary
    {
        /// <summary>
        /// 删除选中的盒型
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Any exception ends the work silently, so selected items after the failing one are
            // not processed and no message is shown.
            try
            {
                // The selection is copied into a list first, so the loop works on a fixed set of
                // items.
                var lvSIt = this.lvBoxList.SelectedItems.OfType<ListViewItem>().ToList();
                if (lvSIt.Count > 0)
                {
                    // act holds at most one refresh; running it after the loop refreshes the level
                    // view once, however many boxes were removed.
                    Action act = null;
                    foreach (var item in lvSIt)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        // Tag holds the template key; items with a blank tag or a key missing from
                        // ChatBoxTemplates are skipped.
                        var boxId = item.Tag as string;
                        if (string.IsNullOrWhiteSpace(boxId))
                        {
                            continue;
                        }
                        if (!Boxes2WCF.ChatBoxTemplates.ContainsKey(boxId))
                        {
                            continue;
                        }
                        var cb = Boxes2WCF.ChatBoxTemplates[boxId];
                        //在线库
                        if (cb.Box_From.Equals(cb.Box_To))
                        {
                            // Equal sender and receiver marks an online library box; the server
                            // call runs synchronously, and all local cleanup happens only when
                            // DeleteBox returns true.
                            Connect2WcfEx.RunSync(sc =>
                                {
                                    if (sc.DeleteBox(Program.Data.User, cb.Description))
                                    {
                                        if (_boxFileList.ContainsKey(cb.Description))
                                        {
                                            _boxFileList.Remove(cb.Description);
                                        }
                                        // Same path rule as BoxFileRootPath: the description plus
                                        // ".zwBox" in the user's library folder.
                                        string path = string.Format("{0}\\{1}.zwBox", EprConfig.BoxMyLibDir, cb.Description);
                                        // A missing or locked file is ignored here, so the
                                        // template entry is still removed afterwards.
                                        StaticMethods.InvokeRun(() =>
                                            {
                                                try
                                                {
                                                    if (File.Exists(path))
                                                    {
                                                        File.Delete(path);
                                                    }
                                                }
                                                catch { }
                                            }, this);
                                        Boxes2WCF.ChatBoxTemplates.TryRemove(boxId, out cb);
                                        act = act ?? (new Action(this.RefalshLevelNO));
                                    }
                                }, 5);
                        }
                        //聊天
                        else if (cb.Box_To.Equals(Program.Data.User.Code1))
                        {
                            // A chat box addressed to the current user goes to the optional
                            // DeleteChatBox callback and is then removed locally, without a call
                            // to DeleteBox.
                            if (Chat.Setting.DeleteChatBox != null) Chat.Setting.DeleteChatBox(cb.Box_From, cb.Serial_No, cb.Pic_Name);
                            Boxes2WCF.ChatBoxTemplates.TryRemove(boxId, out cb);
                            act = new Action(this.RefalshLevelNO);
                        }
                    }
                    if (act != null) act();
                }
                // The library is reloaded from XML on every click, even when nothing was selected.
                _libClient = XmlFile.LoadLib();
            }
            catch { }
        }
        /// <summary>
        /// 设置权限
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            // Users whose Code2 is "1" get no action at all.
            if (PackMage.Client.Program.Data.User.Code2.Equals("1"))
            {
                return;
            }
            var lvSIt = lvBoxList.SelectedItems.OfType<ListViewItem>().ToList();
            if (lvSIt.Any())
            {
                // Column 8 must hold the same text for every selected item; for example values
                // "L1" and "L2" give two distinct values, so the warning is shown and no request
                // is sent.
                if (lvSIt.Select(t => t.SubItems[8].Text).Distinct().Count() > 1)
                {
                    util.ShowWarning(msgSameLicense);
                    return;
                }
                // The loading state shown here is ended by LoadFinish at the start of the
                // completion handler.
                SetVisible(load: true);

                // Keys are joined with "@", e.g. tags "A" and "B" give "A@B"; blank tags are
                // skipped.
                StringBuilder res = new StringBuilder();
                foreach (var item in lvBoxList.SelectedItems.OfType<ListViewItem>().Select(t => t.Tag as string).Where(t => !string.IsNullOrWhiteSpace(t)))
                {
                    if (res.Length > 0)
                    {
                        res.Append("@");
                    }
                    res.Append(item);
                }
                int idx = 0;
                Action actErr = null, actOk = null;
                // tryTimes allows one retry: on the first error it is 0, so the same request is
                // resent; on the second it is 1, the client is closed and the failure message
                // shown.
                int tryTimes = 0;
                var sc1 = WcfClient.GetService();
                // The handler is attached once before the first call, so the retried call on the
                // same client reports through it as well.
                sc1.SetBoxSingleRightCompleted += (p, q) =>
                    {
                        LoadFinish();
                        int x = 1;
                        if (q.Error != null)
                        {
                            if ((tryTimes++) > 0)
                            {
                                sc1.Close();
                                StaticMethods.InvokeRun(() =>
                                {
                                    MessageBox.Show(MultiLanguage.PackMage.Failed);
                                }, this);
                            }
                            else
                            {
                                sc1.SetBoxSingleRightAsync(PackMage.Client.Program.Data.User, res.ToString());
                            }
                        }
                        else
                        {
                            if (!q.Result)
                            {
                                sc1.Close();
                                // A false result is reported with the same message as a mixed
                                // selection; actErr is created once and reused.
                                StaticMethods.InvokeRun(actErr ?? (actErr = new Action(() => { MessageBox.Show(msgSameLicense); })), this);
                            }
                            else
                            {
                                // With idx 0 and x 1, the first purchase order's Unused_Box_Qty
                                // drops by one, e.g. 10 to 9, and the changed element is written
                                // back to the collection.
                                var p1 = Boxes2WCF.PurchaseOrders[idx];
                                p1.Unused_Box_Qty = p1.Unused_Box_Qty - x;
                                Boxes2WCF.PurchaseOrders[idx] = p1;
                                sc1.Close();
                                StaticMethods.InvokeRun(new Action(() =>
                                {
                                    MessageBox.Show(MultiLanguage.PackMage.Success);
                                }), this);
                                // The menu update runs through RunTask after the success message
                                // has been queued.
                                StaticMethods.RunTask(actOk ?? (actOk = new Action(SetSelectedBoxMenu)));
                            }
                        }
                    };
                sc1.SetBoxSingleRightAsync(PackMage.Client.Program.Data.User, res.ToString());
            }
        }
        /// <summary>
        /// 树形控件文件夹加载
        /// </summary>
        private void FolderTreeLoad()
        {
            //系统文件加载
            if (BoxLibrary.FolderPath == "1")
            {
                // FolderPath "1" opens the system library under PackMageDir and "0" the user's
                // library; any other value skips opening.
                XmlFile.OpenLib(EprConfig.PackMageDir + "\\DataBackup\\Box\\Lib");
            }
            //我的库文件加载
            else if (BoxLibrary.FolderPath == "0")
            {
                XmlFile.OpenLib(EprConfig.BoxMyLibDir);
            }
            // The tree is cleared first, so if either read below fails it stays empty.
            btForm.tvBoxType.Nodes.Clear();
            Dictionary<string, string> up;
            try
            {
                // A failed read of either dictionary yields null, which prevents building the root
                // node.
                up = XmlFile.GetUpLayer();
            }
            catch (Exception)
            {
                up = null;
            }
            Dictionary<string, string> mess;
            try
            {
                mess = XmlFile.GetMessage();
            }
            catch (Exception)
            {
                mess = null;
            }
            if (up != null && mess != null)
            {
                // ReadFolder fills the "Others" root tagged "XXX"; the root is added to the view
                // only when ReadFolder added no child nodes to it.
                this.nodeAll = new TreeNode("Others");
                nodeAll.Tag = "XXX";
                XmlFile.ReadFolder(nodeAll, up, mess);
                if (nodeAll.Nodes.Count == 0)
                {
                    btForm.tvBoxType.Nodes.Add(nodeAll);
                }
            }
        }
        /// <summary>
        /// 载入xml中的盒型预览图
        /// 功能模块: 盒型展示库  联网模式
        /// </summary>
        private void LoadPreViewPic()
        {
            try
            {
                Image im;
                foreach (ListViewItem item in lvBoxList.Items)
                {
                    // Only items whose Tag is still a ChatBox get a preview.
                    ChatBox cb = item.Tag as ChatBox;
                    if (cb != null)
                    {
                        // Cached previews live in Temp\MyTempPicBox under the box's Pic_Name.
                        string tempPath = string.Format("{0}\\Temp\\MyTempPicBox", EprConfig.PackMageDir);
                        string fullPath = string.Format("{0}\\{1}", tempPath, cb.Pic_Name);
                        if (Directory.Exists(tempPath))
                        {
                            if (File.Exists(fullPath))
                            {
                                im = Image.FromFile(fullPath);
                                // The tag becomes an array of box and path, so a later call no
                                // longer sees a ChatBox and skips this item.
                                item.Tag = new object[] { cb, fullPath };
                            }
                            else
                            {
                                // Without a cached file the loader is asked by Serial_No, falling
                                // back to the box's own Picture bytes when it returns null.
                                byte[] pic = BoxPreviewImageLoader.Get(cb.Serial_No);
                                if (pic != null)
                                    im = ParameterXmlFile.byteArrayToImage(pic);
                                else
                                    im = ParameterXmlFile.byteArrayToImage(cb.Picture);
                            }
                        }
                        else
                        {
                            byte[] pic = BoxPreviewImageLoader.Get(cb.Serial_No);
                            if (pic != null)
                                im = ParameterXmlFile.byteArrayToImage(pic);
                            else
                                im = ParameterXmlFile.byteArrayToImage(cb.Picture);
                        }
                        // The image key combines the tag's type name and hash code.
                        ImageList_Previews.Images.Add(item.Tag.GetType().Name + item.Tag.GetHashCode().ToString(), im);
                    }
                }
                lvBoxList.SmallImageList = this.ImageList_Previews;
                lvBoxList.LargeImageList = this.ImageList_Previews;
                // Index i matches the i-th image only when every item received an image in list
                // order.
                for (int i = 0; i < lvBoxList.Items.Count; i++)
                {
                    lvBoxList.Items[i].ImageIndex = i;
                }
                // LoadFinish runs on both paths, so the loading state ends even if an image fails
                // to load.
                LoadFinish();
            }
            catch
            {
                LoadFinish();
            }
        }
        /// <summary>
        /// 获取LevelNo数据并创建树
        /// 功能模块: 盒型展示库
        /// </summary>
        /// <returns></returns>
        private bool CreateTreeVeiw()
        {
            bool result = false;
            Action actErr = null;
            if (NetWork())
            {
                Action actree = null;
                int tryTimes = 0;
                // Each attempt creates a fresh client and handler; errors one to five call actree
                // again and the sixth shows msgError, so at most six requests are made.
                actree = () =>
                    {
                        WcfServiceClient sc1 = WcfClient.GetService();
                        sc1.GetLevelListCompleted += new EventHandler<GetLevelListCompletedEventArgs>((x, y) =>
                            {
                                if (y.Error != null)
                                {
                                    tryTimes++;
                                    sc1.Close();
                                    if (tryTimes > 5)
                                    {
                                        StaticMethods.InvokeRun(actErr ?? (actErr = new Action(() => MessageBox.Show(msgError.Text))), this);
                                    }
                                    else actree();
                                }
                                else
                                {
                                    // On a null result the client is closed and the tree is left
                                    // unchanged.
                                    if (y.Result != null) GetLevelNoSuccess(y.Result);
                                    sc1.Close();
                                }
                            });
                        sc1.GetLevelListAsync(PackMage.Client.Program.Data.User);
                    };
                actree();
            }
            else
            {
                // Offline, each library key becomes a node whose text drops the first three
                // characters, e.g. "001Cups" shows "Cups"; a key shorter than three characters
                // makes Substring throw.
                _libClient = XmlFile.LoadLib();
                foreach (var item in _libClient)
                {
                    TreeNode rNode = new TreeNode(item.Key.Substring(3));
                    rNode.Tag = item.Key;
                    StaticMethods.InvokeRun(() => { _myNode.Nodes.Add(rNode); }, this);
                }
            }
            return result;
        }
        /// <summary>
        ///树建立
        /// 功能模块: 盒型展示库
        /// </summary>
        void GetLevelNoSuccess(LevelData[] lv)
        {
            // Roots are entries with a blank Parent_Level_NO, sorted by Level_NO.
            LevelData[] root = lv.Where(t =>
                {
                    LevelData lvd = t as LevelData;
                    return string.IsNullOrWhiteSpace(lvd.Parent_Level_NO);
                }).OrderBy(t => t.Level_NO).ToArray();
            Action<LevelData[], TreeNode> actc = null;
            actc = (croot, node) =>
                {
                    if (croot == null)
                    {
                        return;
                    }
                    foreach (var item1 in croot)
                    {
                        var item = item1;
                        // An entry whose Sort is 0 is skipped together with its whole subtree; a
                        // null Sort is kept.
                        if (item.Sort.HasValue && item.Sort.Value == 0)
                        {
                            continue;
                        }
                        TreeNode rNode = new TreeNode(item.Note);
                        rNode.Tag = item.Level_NO;
                        // Children are entries whose Parent_Level_NO equals this Level_NO, ordered
                        // by Sort with nulls first; the parent links must form a tree, since a
                        // cycle would recurse without end.
                        var childs = lv.Where(t =>
                        {
                            LevelData lvd = t as LevelData;
                            return lvd.Parent_Level_NO == item.Level_NO;
                        }).OrderBy(t => t.Sort).ToArray();
                        // Children are built into rNode before rNode itself is attached to its
                        // parent on the UI thread.
                        actc(childs, rNode);
                        StaticMethods.InvokeRun(() =>
                        {
                            node.Nodes.Add(rNode);
                        }, this);
                    }
                };
            // nodeAll must already be set, which FolderTreeLoad does only when both XML reads
            // succeed.
            actc(root, nodeAll);
        }
        /// <summary>
        /// 添加盒型根
        /// </summary>
        /// <param name="desc"></param>
        /// <returns></returns>
        private string BoxFileRootPath(string desc)
        {
            // For example desc "A1" gives "A1.zwBox" inside BoxMyLibDir.
            return string.Format("{0}\\{1}.zwBox", EprConfig.BoxMyLibDir, desc);
        }
        /// <summary>
        /// 检查重复盒型
        /// </summary>
        /// <param name="desc"></param>
        /// <returns></returns>
        private bool CheckBoxDuplicate(string desc)
        {
            bool result = false;
            string path = BoxFileRootPath(desc);

            // True tells the caller it may write the file; an existing file first needs the user's
            // consent.
            if (File.Exists(path))
            {
                result = util.Ask(Msg_RenewSBox.Text);
                if (result)
                {
                    // The cache key is matched ignoring case, so "a1" removes the entry stored as
                    // "A1".
                    string key = _boxFileList.Keys.FirstOrDefault(t => t.Equals(desc, StringComparison.OrdinalIgnoreCase));
                    if (key != null)
                    {
                        _boxFileList.Remove(key);
                    }
                    try
                    {
                        // A failed delete is ignored and the method still returns true.
                        File.Delete(path);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                result = true;
            }
            return result;
        }
    }
}
