using BaiDuYunShare.Comm;

namespace BaiDuYunShare
{
    /// <summary>
    /// Member order fixes the underlying values 0 to 5; reordering changes them.
    /// </summary>
    public enum ShareType
    {
        CURRENT_DIR_FILE, //当前目录下的文件及目录
        CURRENT_FILE, //当前目录下的文件
        CURRENT_DIR, //当前目录下的目录
        ALL_DIR_FILE, //当前目录下所有的文件及目录 [含子目录]
        ALL_FILE, //当前目录下所有的文件 [含子目录]
        ALL_DIR //当前目录下所有的目录 [含子目录]
    }
}
