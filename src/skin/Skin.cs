/*
 * Scans the skin folder beside the executable for skin.xml files. It builds a list of the names of
 * all readable skins and keeps the skin whose name equals the requested one. From each file, the
 * first data element becomes a SkinDetail whose form, name list, labels and in/out buttons are
 * built from its child elements, and each of those parts gets the skin folder path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

using RalraDor.PitoTime.util;

namespace RalraDor.PitoTime.skin
{
    class Skin
    {
        private readonly String skindir = Utils.getAppDir() + @"skin/";
        public List<String> skinNameList { get; private set; }

        public SkinDetail loadedSkin{get;set;}

        /// <summary>
        /// スキンのロード
        /// </summary>
        /// <param name="skinparam"></param>
        /// <returns></returns>
        public bool load(String skinparam)
        {
            // The list is reset on every call, so names do not pile up across loads; it stays
            // empty when the folder or the files are missing.
            this.skinNameList =new List<string>();
            if (false == Directory.Exists(this.skindir))
            {
                return false;
            }

            // The search covers all subfolders, so a skin may sit in any nested folder as long as
            // its file is named skin.xml.
            String[] skinPaths = Directory.GetFiles(this.skindir, "skin.xml", SearchOption.AllDirectories);
            if (null == skinPaths || 0 == skinPaths.Length)
            {
                return false;
            }

            bool result = false;
            foreach (String skin in skinPaths)
            {
                try
                {
                    XElement ndAll = XElement.Load(skin);

                    var skinlist = from XElement skindata in ndAll.Elements("data")
                                   select new SkinDetail
                                   {
                                       name = skindata.Element("name").Value,
                                       form = new SkinDetail.Form(this.skindir, skindata.Element("form")),
                                       namecmb = new SkinDetail.Cmb(this.skindir, skindata.Element("namelist")),
                                       namelabel = new SkinDetail.Lbl(this.skindir, skindata.Element("namelabel")),
                                       datelabel = new SkinDetail.Lbl(this.skindir, skindata.Element("datelabel")),
                                       tmlabel = new SkinDetail.Lbl(this.skindir, skindata.Element("timelabel")),
                                       msglabel = new SkinDetail.Lbl(this.skindir, skindata.Element("msglabel")),
                                       inbtn = new SkinDetail.Btn(this.skindir, skindata.Element("in")),
                                       outbtn = new SkinDetail.Btn(this.skindir, skindata.Element("out")),
                                   };
                    // First runs the query and throws when a file has no data element, as does a
                    // missing name child; such a file is logged and skipped, and any later data
                    // elements in it are ignored.
                    var detail = skinlist.First();
                    // If two files share the requested name, the one enumerated later wins because
                    // loadedSkin is overwritten; a null skinparam throws here, so every file is
                    // logged as skipped.
                    if (skinparam.Equals(detail.name))
                    {
                        this.loadedSkin = detail;
                        result = true;
                    }
                    skinNameList.Add(detail.name);
                }
                catch
                {
                    Utils.traceLog("読み込まれませんでした。[{0}]",skin);
                }
            }
            // Returns true only if some file matched; otherwise loadedSkin keeps whatever value it
            // had before.
            return result;
        }
    }
}
