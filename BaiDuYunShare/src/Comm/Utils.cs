/*
 * Reads and writes key/value pairs stored as add elements under appSettings in the executable's
 * .config file, and turns stored or returned codes into enum values and messages. SetAppConfig and
 * GetAppConfig each load the file fresh from disk and locate the entry through FindAddElement, so
 * a value saved by one call is seen by the next read. GetShareType builds on GetAppConfig to turn
 * the stored ShareType text into the enum.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace BaiDuYunShare.Comm
{
    public class Utils
    {
        //写入配置文件
        public static void SetAppConfig(string appKey, string appValue)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.ExecutablePath + ".config");
            // The file must contain an appSettings element; otherwise node is null and
            // FindAddElement fails when it dereferences it.
            XmlNode node = doc.SelectSingleNode("//appSettings");
            XmlElement element = FindAddElement(node, appKey);
            // An existing entry keeps its position and only its value changes, while a new key is
            // appended as the last add child.
            if (element != null)
            {
                element.SetAttribute("value", appValue);
            }
            else
            {
                XmlElement newElement = doc.CreateElement("add");
                newElement.SetAttribute("key", appKey);
                newElement.SetAttribute("value", appValue);
                node.AppendChild(newElement);
            }
            doc.Save(Application.ExecutablePath + ".config");
        }

        //读取配置文件
        public static string GetAppConfig(string appKey)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.ExecutablePath + ".config");
            XmlNode node = doc.SelectSingleNode("//appSettings");
            XmlElement element = FindAddElement(node, appKey);
            if (element != null)
            {
                return element.Attributes["value"].Value;
            }
            else
            {
                // A missing key yields an empty string rather than null, so callers such as
                // GetShareType can switch on the result directly.
                return string.Empty;
            }
        }

        //查找指定键的 add 节点
        private static XmlElement FindAddElement(XmlNode node, string appKey)
        {
            // A null key is compared as the empty string. Only direct add children are searched
            // and the first match wins, so with duplicate keys the later entries are neither read
            // nor updated.
            string key = appKey ?? string.Empty;
            foreach (XmlNode child in node.SelectNodes("add"))
            {
                XmlElement element = child as XmlElement;
                if (element != null && element.HasAttribute("key") && element.GetAttribute("key") == key)
                {
                    return element;
                }
            }
            return null;
        }

        //获取分享类型
        public static ShareType GetShareType()
        {
            String shareTypeString = GetAppConfig("ShareType");
            // Any text matching no case, including the empty string returned for a missing key,
            // falls to the default CURRENT_DIR_FILE, the same result as the first case.
            switch (shareTypeString)
            {
                case "当前目录下所有文件及文件夹":
                    return ShareType.CURRENT_DIR_FILE;
                case "当前目录下所有文件":
                    return ShareType.CURRENT_FILE;
                case "当前目录下所有文件夹":
                    return ShareType.CURRENT_DIR;
                case "当前目录下所有文件及文件夹[含子文件夹]":
                    return ShareType.ALL_DIR_FILE;
                case "当前目录下所有文件[含子文件夹]":
                    return ShareType.ALL_FILE;
                case "当前目录下所有文件夹[含子文件夹]":
                    return ShareType.ALL_DIR;
                default:
                    return ShareType.CURRENT_DIR_FILE;
            }
        }

        //获取错误码对应的提示
        public static string GetErrorMessage(string errno)
        {
            // errno is compared as exact text, so "0" matches but "00" does not. Codes -1, -17 and
            // -21 share one message, and any unlisted code such as "31" gets the generic message
            // with "31" inserted.
            switch (errno)
            {
                case "0":
                    return "分享成功";
                case "-6":
                    return "登录已失效，请重新登录";
                case "-7":
                    return "文件名有误或没有访问权限";
                case "-9":
                    return "文件不存在，请刷新页面后再试";
                case "2":
                    return "参数错误";
                case "110":
                    return "今天的分享次数已达上限";
                case "115":
                    return "该文件禁止分享";
                case "-1":
                case "-17":
                case "-21":
                    return string.Format("分享被拒绝或网络错误，已停止分享（错误码：{0}）", errno);
                default:
                    return string.Format("分享失败（错误码：{0}）", errno);
            }
        }
    }
}
