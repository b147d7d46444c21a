/*
 * The formatter calls BindToType with each assembly and type name it meets in the stream, and gets
 * back either a Type from the fixed list or an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace MapEditor
{
    /// <summary>
    /// マップ・チップファイルの逆シリアル化で、これらのファイルに保存される型だけを復元する。
    /// それ以外の型が含まれていたらSerializationExceptionを投げる。
    /// </summary>
    public class MapFileBinder : SerializationBinder
    {
        static readonly Type[] _types = {
            typeof(Map), typeof(MapLayer), typeof(MapChip), typeof(Automap), typeof(AutomapType),
            typeof(List<MapLayer>), typeof(List<Automap>), typeof(Bitmap), typeof(Size), typeof(Point), typeof(Color)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type t = Type.GetType(typeName + ", " + assemblyName);
            // A name that cannot be resolved makes Type.GetType return null, which the list never
            // holds, so that case throws as well.
            if (Array.IndexOf(_types, t) < 0)
                throw new SerializationException("ファイルに読み込めないデータが含まれています。(" + typeName + ")");
            return t;
        }
    }
}
