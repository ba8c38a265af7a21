/*
 * Builds the sealed tender file, or the clarification (答疑) file, from the project's form values,
 * and checks the pages before that. OnCheckBuildZBFile reads the error JSON and asks about
 * warnings, then calls OnGenZBFile. OnGenZBFile checks the USB key certificate, asks for a save
 * path and writes PBZB.xml through OnGenPBZB. It then zips the project's "ydtmp~\zip" folder into
 * body.zip and fills an envelope definition XML through the recursive SetZbValue. SetZbValue takes
 * form values by display name and key data by action attribute, and reports its first failure
 * through the shared g_strErr. ValidateAllPage collects page errors and warnings into five
 * parallel lists.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using System.Xml;

using EncodeDecode;
using System.Text;
using XmlTools;
using System.Data;
using Aspose.Words;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Web;
using ZBTools.BLL;
using System.Management;

namespace ZBTools
{
    /// <summary>
    /// 招标文件制作框架类
    /// </summary>
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void ZBFrm_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The HTML inputs are saved before navigating, so the pdf.html page under the web root is
        /// built from the current entries.
        /// </summary>
        private void bGenZBFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveHtmlInput();
            string strPath = g_strWebRoot + @"\pdf.html";
            WebMain.Navigate(strPath);
        }

        /// <summary>
        /// Flattens the serialized form values into two parallel name/value lists. It generates the
        /// PBZB XML, saves it, then checks it against pbzb.xsd.
        /// </summary>
        private void OnGenPBZB()
        {
            XmlDocument xmlresult = new XmlDocument();
            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);
            Int64 HWND = this.Handle.ToInt64();
            // For a project at D:\p\a.prj, tmpPath is D:\p\aydtmp~ and zipPath is
            // D:\p\aydtmp~\zip. OnGenZBFile later zips that zip folder into body.zip, so PBZB.xml
            // ends up inside it.
            string tmpPath = Path.Combine(Path.GetDirectoryName(g_strPrjPath) , Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string zipPath = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\zip");
            // CreateDirectory also creates the missing ydtmp~ parent in the same call.
            if (!Directory.Exists(zipPath))
                Directory.CreateDirectory(zipPath);

            string pbzbPath = Path.Combine(zipPath,"PBZB.xml");
            if (File.Exists(pbzbPath))
                File.Delete(pbzbPath);

            // The form's window handle is passed as a 64-bit integer, along with the temp folder,
            // the current version number and the zip folder.
            xmlresult = zbBLL.generateZBXML(ref arrName, ref arrValue, tmpPath, g_nCurrentVersion, zipPath, HWND);
            xmlresult.Save(pbzbPath);

            string strPbzb = Path.Combine(g_strWebRoot, "pbzb.xsd");
            // PBZB.xml is already written at this point. Clearing g_bGenZBFile makes OnGenZBFile
            // stop at its flag check, before any zipping.
            if (!File.Exists(strPbzb))
            {
                MessageBox.Show("招标文件数据接口校验XSD文件不存在！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                g_bGenZBFile = false;
                return;
            }
            ArrayList arrerrs = new XSDValidate() { xmlURL = pbzbPath, xsdURL = strPbzb }.ECSValueValidation();
        }

        //生成商务标的Pdf文件
        private void OnGenBillPDF()
        {
            // Works from the project's "ydtmp~\qd" folder and returns at once when that folder is
            // absent.
            string tmpPath = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            string strqdDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\qd");
            if (!Directory.Exists(strqdDir))
                return;
            string strBillQdFile = Path.Combine(strqdDir, "zb.enzf");
            string strBillQdCoverFile = Path.Combine(strqdDir, "cover.jpg");
            string strBillQdListFile = Path.Combine(strqdDir, "totaldescription.pdf");

            // g_strBillPath is set to zb.enzf only when zb.enzf, cover.jpg and
            // totaldescription.pdf all exist. Otherwise g_strBillPath keeps its previous value.
            if (File.Exists(strBillQdFile) &&
                File.Exists(strBillQdCoverFile) &&
                File.Exists(strBillQdListFile))
            {
                g_strBillPath = strBillQdFile;
                string strPath = Path.Combine(tmpPath, "zip\\商务标文件.pdf");
            }
        }

        //生成前校验
        private void OnCheckBuildZBFile()
        {
            
            // Three outcomes. Any "错误" in the JSON blocks the build. Only "警告" asks the user, and
            // Yes builds. Neither word builds directly.
            bool bBuild = false;
            string linkFilePath = string.Empty;
            //检查校验项
            string jsonResult = GetErrorJson();
            // This is a plain substring test on the whole JSON text, so the word counts wherever
            // it appears in that text.
            if (jsonResult.Contains("错误"))
            {
                //有错误返回
                MessageBox.Show("请先解决当前招标文件编制的错误再生成电子标书文件！", "提示", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                bBuild = false;
            }
            else
            {
                //只有警告继续
                if (jsonResult.Contains("警告"))
                {
                    DialogResult selResult = MessageBox.Show(this, "当前招标文件中仍存在警告问题，确认忽略问题强制生成电子招标文件吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (DialogResult.Yes == selResult)
                    {
                        bBuild = true;
                    }
                    else {
                        bBuild = false;
                    }
                    
                }
                else{
                    bBuild = true;
                }
            }

            if (bBuild)
            {
                //检查成功生成文件
                DateTime t =System.DateTime.Now;
                // OnGenZBFile shows its own messages and may return early without telling this
                // method. The timestamp taken just above is what later separates a new file from
                // an old one.
                OnGenZBFile();
                linkFilePath = saveDlg.FileName;
                //如果文件存在那么需要将值进行更新
                // Only a file written by this run: where OnGenZBFile stops (no key, dialog cancelled),
                // saveDlg.FileName still names an older file, e.g. the project's own.
                if (System.IO.File.Exists(saveDlg.FileName) && System.IO.File.GetLastWriteTime(saveDlg.FileName) >= t)
                {
                    // The generation time and the chosen path are stored as project values under
                    // these two display names. This happens only when the file was written during
                    // this run.
                    SetValueByDisplayName("最后生成时间", YDWord.GetChineseDate(t.ToString(), 2));
                    SetValueByDisplayName("最后生成路径", linkFilePath);
                }

                //重新加载项目配置文件
                OnSaveProject();

                // Calls the loaded page's SetGenInfoValue script after the project save.
                g_htmlDoc.InvokeScript("SetGenInfoValue");
            }
            else
            {
                //显示校验文件错误
                WebMain.Navigate(g_strWebRoot+"\\error.html");
            }
        }
        
        //生成招标文件
        private void OnGenZBFile()
        {
            //判断加密锁
            Int64 HWND = this.Handle.ToInt64();
            // An empty operator number from the selected key is treated as no key connected.
            // Nothing is read or written in that case.
            if (string.IsNullOrEmpty(UsbKeyBLL.GetSelCertOperNo(GetKeyType())))
            {
                MessageBox.Show("系统没有检测到加密锁，请检查加密锁是否正确连接，加密锁驱动是否正常安装！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                // The certificate expiry string is parsed with Convert.ToDateTime. An empty result
                // gets the message further below, and a value that is not a date would throw here.
                string strCertValidDate = UsbKeyBLL.GetCertValidDate(this.GetKeyType(), HWND);
                if (!string.IsNullOrEmpty(strCertValidDate))
                {
                    // The expiry must be strictly later than the current time. Equal or earlier
                    // times show the expired message and return.
                    if (Convert.ToDateTime(strCertValidDate) > DateTime.Now)
                    {
                        string strUnitName = UsbKeyBLL.GetCertUnitName(GetKeyType(), HWND);
                    }
                    else
                    {
                        MessageBox.Show("证书的有效期截止时间为：" + strCertValidDate + "，当前时间已过有效期！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("当前时间不在证书的有效期内，请确认加密锁有效期或系统时间是否正常！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            bool bGenDY = false;
            // A current version above zero means a clarification file: for example, a version of 1
            // gives extension .QGCNCF and type name 答疑. A version of 0 or below gives a tender
            // file with .QGCNZF.
            if(g_nCurrentVersion > 0) bGenDY = true;

            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);        //将序列化的XML转读入Array集合内

            string strDuanName = CommonBLL.GetValue(arrName, arrValue, "标段名称");
            // The section number becomes the first part of the suggested file name below.
            string strDuanNo = CommonBLL.GetValue(arrName, arrValue, "标段编号");

            string strZBType = CommonBLL.GetValue(arrName, arrValue, "招标类别");
            string typeName = "招标";
            string ext = string.Empty;

            ext = ".QGCNZF";

            if (bGenDY) {
                ext = ".QGCNCF";
                typeName = "答疑";
                this.saveDlg.Title = "制作答疑文件";
                this.saveDlg.Filter = string.Format(@"制作答疑文件(*{0})|*{0}", ext);
            }
            else
            {
                this.saveDlg.Title = "制作招标文件";
                this.saveDlg.Filter = string.Format(@"制作招标文件(*{0})|*{0}", ext);
            }
            if (string.IsNullOrEmpty(ext))
            {
                MessageBox.Show(this, "未明确生成文件类型，请检查当前文件类别！", "文件类别错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                g_bGenZBFile = false;
                return;
            }


            // The name order is section number, type name, then date. The date is written as
            // yyyy-MM-dd: a culture's short date may hold slashes, which a file name cannot.
            this.saveDlg.FileName = string.Format(@"{0}_{2}_{1}", strDuanNo, DateTime.Now.ToString("yyyy-MM-dd"), typeName);
            // Cancelling the dialog returns before anything is written or deleted.
            if (DialogResult.OK != this.saveDlg.ShowDialog())
                return;

            // This must run before body.zip is built, so that the fresh PBZB.xml is included in
            // the zipped folder.
            OnGenPBZB();

            //载入信封定义文件
            string strXFXml = Path.Combine(Application.StartupPath, @"xf\xf_zb_zbfile.xml");
            if (bGenDY)
                strXFXml = Path.Combine(Application.StartupPath, @"xf\xf_zb_dyfile.xml");
            // The clarification envelope (xf_zb_dyfile.xml) is used when bGenDY is set; otherwise
            // xf_zb_zbfile.xml. Both are looked up under the application's startup folder.
            if (!File.Exists(strXFXml))
            {                
                MessageBox.Show(this, "没找到信封定义文件 xf_zb_zbfile.xml或xf_zb_dyfile.xml，请确定招标工具已正确安装！", "缺失信封定义文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                g_bGenZBFile = false;
                return;
            }

            // Stops here when the flag is false, for example after OnGenPBZB found no pbzb.xsd.
            if (!g_bGenZBFile) return;

            string strTmpPath = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strZipDir = Path.Combine(strTmpPath, "body.zip");
            // Any old body.zip is removed so that zipDir writes a new archive of the current zip
            // folder.
            if (File.Exists(strZipDir)) File.Delete(strZipDir);
            CommonBLL.zipDir(strTmpPath + "\\zip", strZipDir);

            string strZipMd5 = EncodeDecode.FileChecksum.CalculateMD5(strZipDir);

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the loader does not fetch external resources referenced by the
            // envelope file.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strXFXml);
            // An envelope file with no nodes ends generation without any message.
            if (!xmlDoc.HasChildNodes)
                return;

            // These shared fields must be empty before filling. SetZbValue returns g_strErr after
            // each node, so a leftover message would abort at the first leaf.
            g_strErr = "";
            g_strZBFileDigitalSignalHash = "";
            g_strZBSoftVersionHash = "";
            g_strZipZB = "";
            g_strZipZBHash = "";
            g_FileCreateTime = "";

            // Takes the second child node, which is the root element when the file starts with an
            // XML declaration: `<?xml ...?>` is child 0 and the root is child 1. Top-level
            // numbering starts at 1.
            string strResult = SetZbValue(xmlDoc.ChildNodes[1], ref arrName, ref arrValue, 1);
            if (!string.IsNullOrEmpty(strResult))
            {
                // On failure no envelope file is written, and body.zip stays in the temp folder.
                MessageBox.Show(this, strResult, "生成失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            else
            {
                //保存XML
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // Each nesting level is indented by two tabs, and the file is written as UTF-8.
                settings.IndentChars = "\t\t";
                settings.Encoding = Encoding.UTF8;
                using (XmlWriter writer = XmlWriter.Create(this.saveDlg.FileName, settings)) {
                    xmlDoc.Save(writer);
                }

                // body.zip is deleted only after its contents were embedded in the saved envelope.
                File.Delete(strZipDir);
                if (bGenDY)
                {
                    MessageBox.Show(this, string.Format("答疑文件制作成功！\n保存路径： {0}", this.saveDlg.FileName), "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, string.Format("招标文件制作成功！\n保存路径： {0}", this.saveDlg.FileName), "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
           
                // The shared fields are cleared again after a successful save, so the next run
                // starts without old values.
                g_strErr = "";
                g_strZBFileDigitalSignalHash = "";
                g_strZBSoftVersionHash = "";
                g_strZipZB = "";
                g_strZipZBHash = "";
                g_FileCreateTime = "";
            }
        }

        /// <summary>
        /// Opens the file only when the path is non-empty and the file exists. Both failures show
        /// the same "missing or removed" message.
        /// </summary>
        private void OnViewZBFile(string strFilePath) {

            bool bOpenSuccess = true;

            if (string.IsNullOrEmpty(strFilePath))
                bOpenSuccess = false;

            if (!System.IO.File.Exists(strFilePath))
                bOpenSuccess = false;

            if (bOpenSuccess)
            {
                ViewJNZF(strFilePath);
            }
            else
            {
                MessageBox.Show(this, "文件不存在或已被移除！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists files recursively, with the files of subdirectories first and then this folder's
        /// own files. For a folder holding y.txt and a subfolder a containing x.txt, the result is
        /// [a\x.txt, y.txt].
        /// </summary>
        private string [] GetFiles(string strDir)
        {
            ArrayList arrFiles = new ArrayList();

            string[] strDirs = Directory.GetDirectories(strDir);
            foreach (string str in strDirs)
            {
                // Subdirectories named .svn are skipped, together with everything under them.
                if (str.CompareTo(".") == 0 || str.CompareTo("..") == 0 || 0 == Path.GetFileName(str).CompareTo(".svn"))
                {
                    continue;
                }
                string[] strFiles = GetFiles(str);
                if (str.Length > 0)
                    arrFiles.AddRange(strFiles);
            }

            string[] strFileNames = Directory.GetFiles(strDir);
            foreach (string strFileName in strFileNames)
            {
                FileInfo f = new FileInfo(strFileName);
                string fileName = f.Name;

                // Thumbs.db and _desktop.ini are skipped in any letter case, because the
                // comparison ignores case.
                if (0 == String.Compare(fileName, "Thumbs.db", true))
                    continue;

                if (0 == String.Compare(fileName, "_desktop.ini", true))
                    continue;

                arrFiles.Add(strFileName);
            }
            return (string[])arrFiles.ToArray(typeof(string));
        }

        /// <summary>
        /// 给信封定义XML中的属性值进行赋值
        /// 首先根据元素的displayname属性从值集合中获取值，并给InnerText赋值
        /// usbcert:根据属性Action的值得判断对具体的XML属性进行赋值
        /// </summary>
        /// <param name="nd">定义的XML中的某个节点</param>
        /// <param name="ArrName">值集合名称</param>
        /// <param name="ArrValue">值集合的值</param>
        /// <param name="nXh">项序号</param>
        /// <returns></returns>
        private string SetZbValue(XmlNode nd,ref ArrayList ArrName,ref ArrayList ArrValue,int nXh)
        {
            Int64 HWND = this.Handle.ToInt64();

            if (nd.HasChildNodes)
            {
                // Positions start at 1 for each parent and count every child node, comment nodes
                // included. The counter becomes the Xh number of a child marked "auto".
                int inXh = 1;
                foreach (XmlNode ndChild in nd.ChildNodes)
                {
                    g_strErr = SetZbValue(ndChild, ref ArrName, ref ArrValue, inXh++);
                    if (!string.IsNullOrEmpty(g_strErr))
                        return g_strErr;
                }
            }

            // Text and comment nodes carry no attributes, so they get an empty name and drop to
            // the action branch, which also finds nothing.
            string strDisplayName = GetNodeDisplayName(nd);         //查看是否有displayname属性，有的话那么进行赋值处理
            if (strDisplayName.Length > 0)
            {
                // A display name with no matching form value yields an empty string. Assigning
                // InnerText also replaces any child content the node had.
                nd.InnerText = GetDispValue(ref ArrName, ref ArrValue, strDisplayName);
                //设置序号
                if (0 == String.Compare("auto", XmlHelper.GetAttributeInnerTxt(nd, "Xh")))
                {
                    XmlHelper.SetAttributeInnerTxt(nd, "Xh", nXh.ToString());
                }
                // The displayname marker is stripped so it does not appear in the saved file.
                RemoveNodeDisplayName(nd);
            }
            else
            {
                string strAction = GetNodeAction(nd);               //查看是否不用displayname但action不为空的情况

                // prjguid gets a new random GUID on every generation, so two builds of the same
                // project differ here.
                if (0 == strAction.CompareTo("prjguid")) //工程clsid
                {
                    nd.InnerText = Guid.NewGuid().ToString();
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertsn"))     //招标人或代理机构 数字证书序列号
                {
                    nd.InnerText = UsbKeyBLL.GetSelCertOperNo(this.GetKeyType());
                    if (string.IsNullOrEmpty(nd.InnerText))
                        g_strErr = "获取加密锁号失败，请检查加密锁！";
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertsign")) //招标人的签名证书公钥
                {
                    // An exception puts its message in front of the error text. If the node text
                    // is still empty afterwards, the check below replaces that with the plain
                    // message.
                    try
                    {
                        CryptoKitLib.CryptoAgent cryptoAgent = UsbKeyBLL.GetSignSC(HWND);
                        string strValue = UsbKeyBLL.GetSignCertContent(cryptoAgent);
                        nd.InnerText = strValue;
                    }
                    catch (Exception ex)
                    {
                        g_strErr = ex.Message + "获取加密锁签名证书公钥失败，请检查加密锁！";
                    }

                    if (string.IsNullOrEmpty(nd.InnerText))
                        g_strErr = "获取加密锁签名证书公钥失败，请检查加密锁！"; //如果没有选择加密锁则会提示这个
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertencrypt"))//招标人的加密证书公钥
                {
                    // There is no try block here, so an exception from the key leaves SetZbValue
                    // and OnGenZBFile without a message from this method.
                    CryptoKitLib.CryptoAgent cryptoAgent = UsbKeyBLL.GetEnCryptSC(HWND);
                    string strValue = UsbKeyBLL.GetEnCryptCertContent(cryptoAgent);
                    nd.InnerText = strValue;
                    if (string.IsNullOrEmpty(nd.InnerText))
                        g_strErr = "获取加密锁加密证书公钥失败，请检查加密锁！";
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("usbcertunitname"))//招标人的加密证书企业名称
                {
                    nd.InnerText = UsbKeyBLL.GetCertUnitName(this.GetKeyType(), HWND);
                    if (string.IsNullOrEmpty(nd.InnerText))
                        g_strErr = "获取加密锁单位名称失败，请检查加密锁！";
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("datetimenow"))           //当前时间
                {
                    // The time is written in the fixed 24-hour form yyyy-MM-dd HH:mm:ss, whatever
                    // the machine's culture.
                    nd.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("zipzb"))               //招标文件压缩包
                {
                    string strTmpPath = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
                    string strFilePath = Path.Combine(strTmpPath, "body.zip");

                    // Embeds the whole body.zip that OnGenZBFile built as Base64, which adds about
                    // a third: 3 bytes become 4 characters. A missing zip throws, and an empty zip
                    // gives empty text and the error.
                    byte[] bytes = File.ReadAllBytes(strFilePath);
                    nd.InnerText = Convert.ToBase64String(bytes);

                    if (string.IsNullOrEmpty(nd.InnerText))
                        g_strErr = "加密招标文件失败，请检查加密锁及确认密码输入正确后重试！";
                    RemoveNodeAction(nd);
                    
                }
                else if (0 == strAction.CompareTo("zipds"))         //招标文件压缩包的数字签名
                {
                    string strTmpPath = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
                    string strFilePath = Path.Combine(strTmpPath, "body.zip");

                    // Signs body.zip with the signing certificate. On any exception the method
                    // returns at once, so the action attribute stays on the node and the attribute
                    // pass below is skipped.
                    try
                    {
                        CryptoKitLib.CryptoAgent cryptoAgent = UsbKeyBLL.GetSignSC(HWND);
                        string strValue = UsbKeyBLL.GetSignCertContent(cryptoAgent);
                        string strSignature = UsbKeyBLL.GetFileSignature(strFilePath, cryptoAgent, strValue);
                        nd.InnerText = strSignature;
                    }
                    catch (Exception ex)
                    {
                        g_strErr = ex.Message +"招标文件数字签名验证失败！";
                        return g_strErr;
                    }

                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("machinekey")) //机器码
                {
                    // An empty machine key sets the error, but the walk stops only after this
                    // node's attribute pass completes.
                    string machineKey=CommonBLL.getMachineKey();
                    nd.InnerText = machineKey;
                    if (string.IsNullOrEmpty(nd.InnerText))
                        g_strErr = "获取机器码失败！";
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("checkno")) //版本查验码
                {
                    string strZBVersion = "";
                    nd.InnerText =strZBVersion;
                    RemoveNodeAction(nd);
                }
                else if (0 == strAction.CompareTo("book"))           //本页面需要标记书签
                {
                    // A bookmark node keeps its inner text. BookMarkName names a form value, which
                    // is written to the MarkValue attribute, and an "auto" Xh becomes the node's
                    // position.
                    if (0 == String.Compare("auto", XmlHelper.GetAttributeInnerTxt(nd, "Xh")))
                    {
                        XmlHelper.SetAttributeInnerTxt(nd, "Xh", nXh.ToString());
                    }

                    string strBookMarkName = XmlHelper.GetAttributeInnerTxt(nd, "BookMarkName");
                    string strBookMarkValue = GetDispValue(ref ArrName, ref ArrValue, strBookMarkName);
                    XmlHelper.SetAttributeInnerTxt(nd, "MarkValue", strBookMarkValue);
                    RemoveNodeAction(nd);
                }

            }

            //这里处理属性值中包含的displayname属性
            ArrayList ArrAttName = new ArrayList();
            ArrayList ArrAttValue = new ArrayList();            
            GetAttributes(nd, ref ArrAttName, ref ArrAttValue);
            for (int i = 0; i < ArrAttName.Count; i++)
            {
                
                // An attribute value such as "displayname_标段编号" loses its 12-character prefix. The
                // remaining "标段编号" is then looked up among the form values.
                if (ArrAttValue[i].ToString().StartsWith("displayname_"))
                {
                    nd.Attributes[ArrAttName[i].ToString()].InnerText = GetDispValue(ref ArrName, ref ArrValue, ArrAttValue[i].ToString().Substring(12));
                }
            }

            // Returns the shared error text, which may have been set while handling this node.
            return g_strErr;
        }

        /// <summary>
        /// Matches the attribute named exactly "action", lower case, and returns the first one
        /// found. A node with no attributes returns an empty string.
        /// </summary>
        private string GetNodeAction(XmlNode nd)
        {
            string strValue = string.Empty;
            if (null == nd.Attributes)
                return strValue;
            foreach (XmlAttribute xa in nd.Attributes)
            {
                if (0 != string.Compare("action", xa.Name))
                    continue;
                strValue = xa.InnerText;
                break;//将Action属性值找出来
            }
            return strValue;
        }

        private void RemoveNodeAction(XmlNode nd)
        {
            if (null == nd.Attributes)
                return;
            foreach (XmlAttribute xa in nd.Attributes)
            {
                if (0 != string.Compare("action", xa.Name))
                    continue;
                // Stopping right after Remove means the loop does not keep enumerating a
                // collection it has just changed.
                nd.Attributes.Remove(xa);
                break;
            }
        }
        
        /// <summary>
        /// Same lookup as GetNodeAction, but for the "displayname" attribute.
        /// </summary>
        private string GetNodeDisplayName(XmlNode nd)
        {
            string strValue = string.Empty;
            if (null == nd.Attributes)
                return strValue;
            foreach (XmlAttribute xa in nd.Attributes)
            {
                if (0 != string.Compare("displayname", xa.Name))
                    continue;
                strValue = xa.InnerText;
                break;//将displayname属性值找出来
            }
            return strValue;
        }

        private void RemoveNodeDisplayName(XmlNode nd)
        {
            if (null == nd.Attributes)
                return;
            foreach (XmlAttribute xa in nd.Attributes)
            {
                if (0 != string.Compare("displayname", xa.Name))
                    continue;
                nd.Attributes.Remove(xa);
                break;
            }
        }

        /// <summary>
        /// Appends to the caller's lists rather than replacing them, so callers pass fresh lists.
        /// Names and values stay index-aligned.
        /// </summary>
        private void GetAttributes(XmlNode nd, ref ArrayList ArrAttName, ref ArrayList ArrAttValue)
        {
            if (null == nd.Attributes)
                return;
            foreach (XmlAttribute xa in nd.Attributes)
            {
                ArrAttName.Add(xa.Name);
                ArrAttValue.Add(xa.InnerText);
            }
        }

        /// <summary>
        /// Linear search over the parallel lists. The first matching name wins, and an unknown name
        /// returns an empty string.
        /// </summary>
        private string GetDispValue(ref ArrayList ArrName, ref ArrayList ArrValue, string strDspName)
        {
            string value = string.Empty;

            for (int i = 0; i < ArrName.Count; i++)
            {
                if (0 == strDspName.CompareTo(ArrName[i].ToString()))
                {
                    value = ArrValue[i].ToString();
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// Records the project as the last one used, only when its file exists on disk.
        /// </summary>
        private void UpdateLastProject()
        {
            if (File.Exists(g_strPrjPath))
                zbBLL.UpdateLastProject(g_strPrjPath);
        }

        #region 错误校验处理

        /// <summary>
        /// 显示校验错误信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bCheckErr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The error window gets a reference back to this form. It is hidden first when
            // visible, then shown again owned by this form.
            g_FrmError.g_FrmZB = this;

            if(g_FrmError.Visible)
                g_FrmError.Hide();

            g_FrmError.Show(this);
        }

        public void SetTopMost(bool bTop)
        {
            this.TopMost = bTop;
        }

        /// <summary>
        /// 错误检查页面
        /// </summary>
        /// <param name="ArrName"></param>
        /// <param name="ArrUrl"></param>
        /// <param name="ArrError"></param>
        /// <param name="ArrType"></param>
        /// <param name="ArrContent"></param>
        public void ValidateAllPage(ref ArrayList ArrName, ref ArrayList ArrUrl, ref ArrayList ArrError, ref ArrayList ArrType, ref ArrayList ArrContent)
        {

            //在错误校验时先保存一下HTML页面的输入项，防止丢失
            SaveHtmlInput();

            ArrayList ArrXmlDspName = new ArrayList();
            ArrayList ArrXmlDspValue = new ArrayList();
            SplitSeralValue(SerialValueFromXml(), ref ArrXmlDspName ,ref ArrXmlDspValue);

            // Field names that the project's skipvalidate rules exclude from checking, given the
            // current form values.
            ArrayList arrSkip = GetSkipValidate(ref ArrXmlDspName, ref ArrXmlDspValue);

            string strPath = Path.GetDirectoryName(Application.ExecutablePath);
            // The pages checked come from the executable's own folder (wwwroot\jl\zb), not from
            // g_strWebRoot.
            string strZBRoot = Path.Combine(strPath, "wwwroot\\jl\\zb");         //校验根目录位置
            
            string catagory = String.Empty;

            string zblbVal = CommonBLL.GetValue(ArrXmlDspName, ArrXmlDspValue, "招标类别");
            // Maps the tender category code to a file-tree group: "0" is kc, "1" is sj, "2" is sj2
            // and "3" is jc. Any other value leaves the group name empty, so the query matches
            // only groups whose catagory attribute is empty.
            switch (zblbVal)
            {
                case "0":
                    catagory = "kc";
                    break;
                case "1":
                    catagory = "sj";
                    break;
                case "2":
                    catagory = "sj2";
                    break;
                case "3":
                    catagory = "jc";
                    break;
            }

            string strZBFSandZGSC = CommonBLL.GetValue(ArrXmlDspName, ArrXmlDspValue, "招标方式及资格审查方式组合值");
            XmlNodeList nl = g_strXmlPrj.SelectNodes(string.Format("lantenia/filetree/group[@catagory='{0}']/item", catagory));
            foreach (XmlNode nd in nl)
            {
                // Items lacking a name or url attribute are skipped, as are items whose name is
                // empty or whose translated url is empty.
                if (nd.Attributes["name"] == null || null == nd.Attributes["url"])
                    continue;

                string strName = nd.Attributes["name"].InnerText;
                // The page url is rewritten by PageUrl_Trans using the combined tender-method and
                // qualification-review value.
                string strUrl = PageUrl_Trans(nd.Attributes["url"].InnerText, strZBFSandZGSC);
                if (string.IsNullOrEmpty(strName) || string.IsNullOrEmpty(strUrl))
                    continue;

                
                //校验出现错误的数量
                string[] arrErrLog = HtmlEngine.HtmlErrorCheck.GetHtmlError(strZBRoot + "\\" + strUrl, ArrXmlDspName, ArrXmlDspValue, arrSkip);
                if (arrErrLog.Length > 0)
                {
                    ArrName.Add(strName);
                    ArrUrl.Add(strUrl);
                    ArrError.Add(arrErrLog.Length.ToString());
                    ArrType.Add("错误");
                    ArrContent.Add("【必填项】未填写！");
                }

                string[] arrWeakErr = HtmlEngine.HtmlErrorCheck.GetHtmlWeakError(strZBRoot + "\\" + strUrl, ArrXmlDspName, ArrXmlDspValue, arrSkip);
                if (arrWeakErr.Length > 0)
                {
                    ArrName.Add(strName);
                    ArrUrl.Add(strUrl);
                    ArrError.Add(arrWeakErr.Length.ToString());
                    ArrType.Add("警告");
                    ArrContent.Add("【非必填项】未填写！");
                }

            }

            ArrayList ArrName2 = new ArrayList();
            ArrayList ArrValue2 = new ArrayList();
            // The form values are read again here, so custom-page validation works on its own
            // lists.
            SplitSeralValue(SerialValueFromXml(), ref ArrName2, ref ArrValue2);

            ArrayList ArrXmlName = new ArrayList();          
            ArrayList ArrXmlUrl = new ArrayList();
            ArrayList ArrXmlError = new ArrayList();
            ArrayList ArrXmlType = new ArrayList();
            ArrayList ArrXmlContent = new ArrayList();
            zbBLL.ValidateCustomPage(g_strPrjDir, ArrName2,ArrValue2,ref ArrXmlName, ref ArrXmlUrl, ref ArrXmlError, ref ArrXmlType, ref ArrXmlContent);
            // Rows from custom-page validation are appended after the built-in page rows, keeping
            // the five lists aligned.
            if (ArrXmlName.Count > 0)
            {
                ArrName.AddRange(ArrXmlName);
                ArrUrl.AddRange(ArrXmlUrl);
                ArrError.AddRange(ArrXmlError);
                ArrType.AddRange(ArrXmlType);
                ArrContent.AddRange(ArrXmlContent);
            }
        }

        /// <summary>
        /// 给定请求赋默认值就忽略校验的参数
        /// </summary>
        private ArrayList GetSkipValidate(ref ArrayList arrXmlName, ref ArrayList arrXmlValue)
        {
            ArrayList ar = new ArrayList();

            XmlNodeList nl = g_strXmlPrj.SelectNodes("lantenia/skipvalidate/item");
            if (!(nl.Count > 0))
                return ar;

            foreach (XmlNode nd in nl)
            {
                string strDisplayName = XmlHelper.GetAttributeInnerTxt(nd, "name");
                string strValue = XmlHelper.GetAttributeInnerTxt(nd, "value");
                string strXmlValue = GetValueByDisplayName(strDisplayName, ref arrXmlName, ref arrXmlValue);

                if (0 == strValue.CompareTo(strXmlValue))
                {
                    XmlNodeList nlAr = nd.SelectNodes("item");
                    foreach (XmlNode ndAr in nlAr)
                    {
                        ar.Add(XmlHelper.GetAttributeInnerTxt(ndAr, "name"));
                    }
                }
            }
            return ar;
        }

        /// <summary>
        /// Returns the value of the first matching name, or an empty string when none matches.
        /// </summary>
        private string GetValueByDisplayName(string strDisplayName, ref ArrayList arrXmlName, ref ArrayList arrXmlValue) {

            for (int i = 0; i < arrXmlName.Count; i++)
            {
                if (0 == strDisplayName.CompareTo(arrXmlName[i].ToString()))
                    return arrXmlValue[i].ToString();
            }


            return string.Empty;
        }

        private void AjaxUpdatePage()
        {
        }
        #endregion

        public void OnValidatePage(string strUrl) {
            // The flag is set before navigating, so the page load that follows runs in
            // page-validation mode.
            g_bValidate = true;  //设置为页值校验提示
            string strPath = g_strWebRoot + "\\" + strUrl;
            WebMain.Navigate(strPath);
        }

        /// <summary>
        /// Deletes this chapter's self-written contract document and its PDF when present, then
        /// reloads the page so the list reflects the removal.
        /// </summary>
        public void OnDeleteContract(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第四章合同条款及格式自拟.doc");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第四章合同条款及格式自拟.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }

        /// <summary>
        /// Deletes the special-terms contract document and its PDF from the project folder, then
        /// reloads the page.
        /// </summary>
        public void OnDeleteContractSpecialItemsFile(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第四章合同条款及格式示范文本专用条款.doc");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第四章合同条款及格式示范文本专用条款.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }

        /// <summary>
        /// Deletes the chapter-six self-written requirements document and its PDF, then reloads the
        /// page.
        /// </summary>
        public void OnDeleteFBRQTYQFile(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第六章发包人其他要求自拟文档.doc");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第六章发包人其他要求自拟文档.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }

        /// <summary>
        /// Deletes the chapter-six attachment list document and its PDF, then reloads the page.
        /// </summary>
        public void OnDeleteFBRYQFJQDFile(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第六章发包人要求附件清单自拟文档.doc");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第六章发包人要求附件清单自拟文档.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }

        /// <summary>
        /// Unlike the other delete handlers, this one also removes a PDF kept in the word folder.
        /// Up to three files go before the reload.
        /// </summary>
        public void OnDeleteFBRTGDCLFile(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第七章发包人提供的资料自拟文档.doc");
            string strWordPdfPath = Path.Combine(g_strPrjDir, "word\\第七章发包人提供的资料自拟文档.pdf");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第七章发包人提供的资料自拟文档.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strWordPdfPath))
                File.Delete(strWordPdfPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }

        /// <summary>
        /// Deletes the chapter-eight litigation and arbitration template document and its PDF, then
        /// reloads the page.
        /// </summary>
        public void OnDeleteZDSSJZCFile(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第八章商务标近年发生的重大诉讼及仲裁情况范本格式.doc");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第八章商务标近年发生的重大诉讼及仲裁情况范本格式.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }

        /// <summary>
        /// Deletes the chapter-eight ongoing and newly undertaken projects template document and
        /// its PDF, then reloads the page.
        /// </summary>
        public void OnDeleteXCJXMQKFile(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第八章商务标正在实施和新承接的项目情况表范本格式.doc");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第八章商务标正在实施和新承接的项目情况表范本格式.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }

        /// <summary>
        /// Deletes the chapter-eight bribery-record inquiry letter template document and its PDF,
        /// then reloads the page.
        /// </summary>
        public void OnDeleteXHFZCXGZHFile(string strName)
        {
            string strWordPath = Path.Combine(g_strPrjDir, "word\\第八章商务标企业或工程总承包项目经理等人员的行贿犯罪查询告知函范本格式.doc");
            string strPdfPath = Path.Combine(g_strPrjDir, "pdf\\第八章商务标企业或工程总承包项目经理等人员的行贿犯罪查询告知函范本格式.pdf");
            if (File.Exists(strWordPath))
                File.Delete(strWordPath);
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            WebMain.Refresh();
        }
    }
}
