using System;

namespace Minedor.WebCtrlLib
{
    /// <summary>
    /// 水印方式：图片或文字（WebUploadImg.MarkType）
    /// </summary>
    public enum WatermarkType
    {
        /// <summary>图片水印</summary>
        picture,
        /// <summary>文字水印</summary>
        word
    }

    /// <summary>
    /// 水印在图片上的位置（WebUploadImg.MarkLocation）
    /// </summary>
    public enum Location
    {
        /// <summary>左上</summary>
        LeftUp,
        /// <summary>左下</summary>
        LeftDown,
        /// <summary>居中</summary>
        Center,
        /// <summary>右上</summary>
        RightUp,
        /// <summary>右下</summary>
        RightDown
    }

    /// <summary>
    /// 显示图片信息类型（WebUploadImg.ImageInfoType）
    /// </summary>
    public enum InfoType
    {
        /// <summary>文字信息与缩略图片</summary>
        all,
        /// <summary>只显示文字信息</summary>
        description,
        /// <summary>只显示缩略图片</summary>
        picture
    }

    /// <summary>
    /// 图片信息显示在上传框的上方或下方（WebUploadImg.ImageValign）
    /// </summary>
    public enum InfoLocation
    {
        /// <summary>上方</summary>
        Above,
        /// <summary>下方</summary>
        Below
    }
}
