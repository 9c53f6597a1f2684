/*
 * Holds a machine's name and source folder and reports that folder's size in bytes. The size is
 * found by recursively summing the length of every file beneath the folder, and a folder that does
 * not exist gives 0.
 */
using System.IO;

public class MachineSetting
{
    public string machineName { set; get; }
    public string machineSourcePath { set; get; }
    public double SourceDirectoryUsingSize
    {
        get
        {
            return Directory.Exists(this.machineSourcePath) ? GetDirectorySize(new DirectoryInfo(this.machineSourcePath)) : 0;
        }
    }
    public static double GetDirectorySize(DirectoryInfo dirInfo)
    {
        double size = 0;

        //ディレクトリ直下のファイルの合計サイズ
        foreach (var info in dirInfo.GetFiles())
        {
            size = size + info.Length;
        }

        //再帰で子ディレクトリを取得してくる
        foreach (var dir in dirInfo.GetDirectories())
        {
            size = size + GetDirectorySize(dir);
        }

        return size;
    }

}
