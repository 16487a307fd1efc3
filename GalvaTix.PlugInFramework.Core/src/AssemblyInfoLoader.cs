/*
 * Collects identity details of plug-in assemblies from a file or directory tree, and loads only
 * those whose signature checks out. LoadAssemblies walks the path and hands each .dll to
 * LoadAssembly. LoadAssembly calls VerifySignature first and loads the assembly only when it
 * passes. VerifySignature pairs each assembly with a sibling file of the same name plus .sign,
 * hashes the assembly with MD5, and checks that hash against the signature using an RSA public key
 * embedded as a manifest resource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    internal class AssemblyInfoLoader : KeepAliveMarshalByRefObject
    {
        /// <summary>
        /// The key is looked up by this exact resource name, and verification cannot succeed
        /// without it.
        /// </summary>
        const string PublicKeyResourceName = "GalvaTix.PlugInFramework.Core.PublicKey.xml";

        /// <summary>
        /// Appended to the full file name, so Foo.dll is checked against Foo.dll.sign in the same
        /// folder.
        /// </summary>
        const string SignFileExtension = ".sign";

        /// <summary>
        /// 验证签名
        /// </summary>
        private bool VerifySignature(string fileName)
        {
            // The result is true only when the assembly, the embedded key and the .sign file are
            // all present and the signature matches; each missing piece falls through to false.
            if (File.Exists(fileName))
            {
                Stream keyStream = typeof(AssemblyInfoLoader).Assembly.GetManifestResourceStream(PublicKeyResourceName);
                if (keyStream.NotNull())
                {
                    string signFileName = fileName + SignFileExtension;
                    if (File.Exists(signFileName))
                    {
                        byte[] signedBytes;
                        using (FileStream fs = new FileStream(signFileName, FileMode.Open))
                        {
                            // The entire .sign file is treated as the raw signature bytes.
                            signedBytes = new byte[fs.Length];
                            fs.Read(signedBytes, 0, signedBytes.Length);
                        }
                        
                        // The signature covers the MD5 digest of the assembly file, so any change
                        // to the file needs a new .sign file.
                        byte[] keyBytes = FileExtensions.CalcMD5Bytes(fileName);
                        return RSAHelper.VerifySignature(keyStream, keyBytes, signedBytes);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 载入一个模块
        /// </summary>
        /// <param name="fileName">模块地址：包含模块名</param>
        private AssemblyInfo LoadAssembly(string fileName)
        {
            // Empty doubles as the "not loaded" marker that LoadAssemblies filters out.
            AssemblyInfo info = AssemblyInfo.Empty;
            try
            {
                if (this.VerifySignature(fileName))
                {
                    // This line is reached only after verification, so a file that fails the check
                    // is never loaded.
                    Assembly module = Assembly.LoadFrom(fileName);
                    info = new AssemblyInfo()
                    {
                        Location = module.CodeBase,
                        QualifiedName = module.FullName
                    };
                }
            }
            finally {
            }
            return info;
        }

        public List<AssemblyInfo> LoadAssemblies(string path)
        {
            List<AssemblyInfo> list = new List<AssemblyInfo>();
            // A directory is scanned recursively, and a file path is checked on its own; a path
            // that does not exist yields an empty list.
            if (Directory.Exists(path))
            {
                string[] files = Directory.GetFiles(path, "*.dll");
                foreach (string file in files)
                {
                    AssemblyInfo item = this.LoadAssembly(file);
                    if (item != AssemblyInfo.Empty)
                        list.Add(item);
                }
                // Subdirectories are visited after the current directory's own .dll files, so each
                // level's assemblies come before the nested ones in the result.
                string[] dirs = Directory.GetDirectories(path);
                foreach (string dir in dirs)
                {
                    List<AssemblyInfo> items = this.LoadAssemblies(dir);
                    foreach (AssemblyInfo item in items)
                    {
                        if (item != AssemblyInfo.Empty)
                            list.Add(item);
                    }
                }
            }
            else if (File.Exists(path))
            {
                AssemblyInfo item = this.LoadAssembly(path);
                if (item != AssemblyInfo.Empty)
                    list.Add(item);
            }
            return list;
        }
    }
}
