using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System;

namespace UpdateManager.Descriptors
{
  /// <summary>
  /// Model class holding all information for a module that wants to be updated.
  /// The class uses XML to load all the informations about the module.
  /// </summary>
  public sealed class Descriptor
  {
    private List<DescriptorFile> files;
    private DescriptorType type;
    private string name;
    private string codeName;
    private Version version;
    private List<Version> supportedVersions;
    private string author;
    private string description;
    private string descriptorPath;

    /// <summary>
    /// Constructor to load XML descriptor.
    /// </summary>
    /// <param name="fileName">XML descriptor file.</param>
    public Descriptor(string fileName)
    {
      this.files = new List<DescriptorFile>();
      this.supportedVersions = new List<Version>();

      this.name = this.codeName = this.author = this.description = string.Empty;
      this.type = DescriptorType.Undefined;
      this.version = null;

      this.descriptorPath = fileName;

      using (XmlReader reader = XmlReader.Create(fileName))
      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.EndElement)
          continue;
        switch (reader.Name)
        {
          case "unit":
            string[] versionInfo = reader.GetAttribute("version").Split(".".ToCharArray());
            this.version = new Version(int.Parse(versionInfo[0]),
                                        int.Parse(versionInfo[1]),
                                        int.Parse(versionInfo[2]),
                                        int.Parse(versionInfo[3]));
            string unitType = reader.GetAttribute("type");
            switch (unitType)
            {
              case "unit":
                this.type = DescriptorType.Unit;
                break;
              case "core":
                this.type = DescriptorType.Core;
                break;
              case "main":
                this.type = DescriptorType.Main;
                break;
              default:
                this.type = DescriptorType.Undefined;
                break;
            }

            this.name = reader.GetAttribute("name");
            this.author = reader.GetAttribute("author");
            this.codeName = reader.GetAttribute("codeName");
            this.description = reader.GetAttribute("description");

            foreach (string vers in reader.GetAttribute("supportedVersions").Split(";".ToCharArray()))
            {
              string[] v = vers.Split(".".ToCharArray());
              this.supportedVersions.Add(new Version(int.Parse(v[0]), int.Parse(v[1])));
            }
            break;
          case "file":
            DescriptorFile file = new DescriptorFile(reader.GetAttribute("fileName"),
                                                      reader.GetAttribute("download"),
                                                      this.FormatTargetPath(reader.GetAttribute("target")),
                                                      bool.Parse(reader.GetAttribute("overwrite")));
            this.files.Add(file);
            break;
        }
      }
    }

    private string FormatTargetPath(string target)
    {
      target = target.Replace("|Current|", Application.StartupPath + Path.DirectorySeparatorChar);
      target = target.Replace("|ApplicationData|", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar);
      target = target.Replace("|LocalApplicationData|", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar);
      target = target.Replace("|ProgramFiles|", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + Path.DirectorySeparatorChar);
      target = target.Replace("|System|", Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar);

      return target;
    }

    /// <summary>
    /// List of files of the descriptor.
    /// </summary>
    public List<DescriptorFile> Files
    {
      get { return this.files; }
    }

    /// <summary>
    /// Type of the descriptor.
    /// </summary>
    public DescriptorType Type
    {
      get { return this.type; }
    }

    /// <summary>
    /// Name of the unit.
    /// </summary>
    public string Name
    {
      get { return this.name; }
    }

    /// <summary>
    /// Code name of the unit, including its suffix.
    /// </summary>
    public string CodeName
    {
      get { return this.codeName; }
    }

    /// <summary>
    /// Code name of the unit without its last two characters.
    /// To get the full code name use CodeName property.
    /// </summary>
    public string Code
    {
      get { return this.codeName.Substring(0, this.codeName.Length - 2); }
    }

    /// <summary>
    /// Unit's author.
    /// </summary>
    public string Author
    {
      get { return this.author; }
    }

    /// <summary>
    /// Unit's description.
    /// </summary>
    public string Description
    {
      get { return this.description; }
    }

    /// <summary>
    /// Updated version of the package.
    /// </summary>
    public Version NewVersion
    {
      get { return this.version; }
    }

    /// <summary>
    /// List of supported versions of the host.
    /// </summary>
    public List<Version> SupportedVersions
    {
      get { return this.supportedVersions; }
    }

    /// <summary>
    /// The path of the descriptor file on the machine. This property is used for internal operations.
    /// </summary>
    public string DescriptorPath
    {
      get { return this.descriptorPath; }
    }

    /// <summary>
    /// Equals function implementation.
    /// </summary>
    /// <param name="obj">Object to test the equality.</param>
    /// <returns>True if equal else false.</returns>
    public override bool Equals(object obj)
    {
      Descriptor d = obj as Descriptor;
      return !object.ReferenceEquals(d, null) && d.CodeName == this.codeName;
    }

    /// <summary>
    /// Implementation of the equals operator.
    /// </summary>
    /// <param name="d1">First descriptor to test.</param>
    /// <param name="d2">Second descriptor to test.</param>
    /// <returns>True is the descriptors are equal.</returns>
    public static bool operator ==(Descriptor d1, Descriptor d2)
    {
      if (object.ReferenceEquals(d1, null) || object.ReferenceEquals(d2, null))
        return object.ReferenceEquals(d1, d2);
      return d1.Code == d2.Code && d1.NewVersion == d2.NewVersion;
    }

    /// <summary>
    /// Implementation of the not equals operator.
    /// </summary>
    /// <param name="d1">First descriptor to test.</param>
    /// <param name="d2">Second descriptor to test.</param>
    /// <returns>True is the descriptors are not equal.</returns>
    public static bool operator !=(Descriptor d1, Descriptor d2)
    {
      return !(d1 == d2);
    }

    /// <summary>
    /// HashCode generation implementation.
    /// </summary>
    /// <returns>Hashcode value.</returns>
    public override int GetHashCode()
    {
      return codeName.GetHashCode();
    }
  }

  /// <summary>
  /// Desriptor types used on the host.
  /// </summary>
  public enum DescriptorType : byte
  {
    Undefined,
    Unit,
    Core,
    Main
  }

  /// <summary>
  /// Struct holding all descriptor file's informations. Files are part of the update.
  /// </summary>
  public struct DescriptorFile
  {
    private string fileName;
    private string download;
    private string target;
    private bool overWrite;

    /// <summary>
    /// Constructor to initialize file's informations.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="download">URI of the file on the network.</param>
    /// <param name="target">Local path the file must be at.</param>
    /// <param name="overWrite">If the file should be overwritten once downloaded.</param>
    public DescriptorFile(string fileName, string download, string target, bool overWrite)
    {
      this.fileName = fileName;
      this.download = download;
      this.target = target;
      this.overWrite = overWrite;
    }

    /// <summary>
    /// Name of the file.
    /// </summary>
    public string FileName
    {
      get { return this.fileName; }
    }

    /// <summary>
    /// URI of the file on the network.
    /// </summary>
    public string Download
    {
      get { return this.download; }
    }

    /// <summary>
    /// Local path the file must be at.
    /// </summary>
    public string Target
    {
      get { return this.target; }
    }

    /// <summary>
    /// If the file should be overwritten once downloaded or not.
    /// </summary>
    public bool OverWrite
    {
      get { return this.overWrite; }
    }
  }
}
