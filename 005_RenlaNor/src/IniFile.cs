/*
 * Reads and writes key values in an INI file through the Windows profile functions in kernel32.
 * Every call uses the file path held in the public path field.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace RenlaNor {
   /// <summary>
   /// Lectura y escritura de valores en un archivo INI
   /// </summary>
   public class IniFile {
      public string path;

       [DllImport("kernel32")]
       private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

       [DllImport("kernel32")] 
       private static extern int GetPrivateProfileString(string section, string key, string def, 
         System.Text.StringBuilder retVal, int size, string filePath);

      public IniFile(string INIPath) {
         path = INIPath;
      }

      public void IniWriteValue(string Section, string Key, string Value) {
          WritePrivateProfileString(Section, Key, Value, path);
      }

      public string IniReadValue(string Section, string Key) {
          // Values longer than the 255-character buffer come back truncated. A missing key or
          // section returns the empty default.
          System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
          GetPrivateProfileString(Section, Key, "", temp, 255, path);
          return temp.ToString();
      }

   }
}
