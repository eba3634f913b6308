using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Diagnostics;

namespace Updater
{
    class Program
    {
        static void Main(string[] args)
        {
            string linkBeam;
            string versãoBeam;
            string[] mensagem;

            // Each getMensagem call downloads and parses the manifest again, so these three lines
            // make three separate requests; index [0] holds link and version, [1] the message
            // lines.
            linkBeam = getMensagem()[0][0];
            versãoBeam = getMensagem()[0][1];
            mensagem = getMensagem()[1];
            // An empty remote version, which is what a failed manifest download yields, makes this
            // false.
            bool atualizar = verificaAtualização(versãoBeam);

            if (atualizar)
            {
                Console.WriteLine("Atualizando para versão " + versãoBeam + "\n...");
            
                foreach(string m in mensagem)
                    Console.WriteLine(m);

                Console.WriteLine("\n\nbaixando...");

                using (WebClient client = new WebClient())
                {
                    try
                    {
                        // Saves the archive as update.zip in the working directory, which is the
                        // file the extraction step below reads.
                        client.DownloadFile(@linkBeam, "update.zip");
                    }
                    catch
                    {
                        Process.Start("https://drive.google.com/file/d/FILE_ID/view?usp=sharing");
                        Console.WriteLine("Não foi possível baixar a atualização");
                        Console.WriteLine("Verifique em nosso site ou entre em contato para a versão mais recente deste launcher com possível fix para o problema de download");
                        Console.WriteLine("O site para atualizar manualmente seu programa está abrindo, caso queira atualiza-lo baixe e copie tudo dentro da pasta publish para a raiz do programa");
                        // The ten one-second sleeps give a roughly ten-second pause before
                        // continuing without the update.
                        Console.WriteLine("Para prosseguir e usar o programa sem atualizar espere 10seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("9seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("8seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("7seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("6seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("5seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("4seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("3seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("2seg");
                        System.Threading.Thread.Sleep(1000);
                        Console.WriteLine("1seg");
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            else
                Console.WriteLine("Última versão " + versãoBeam + " instalada \ncarregando\n... ");
            

            // This still runs after a failed download, and then extraction works on whatever
            // update.zip is present, or throws into the catch below.
            if (atualizar)
            {
                string ZipPath = @".\update.zip";

                string extractPath = @".\tempupdate";
                try
                {
                    // Extracting before touching data means a missing or broken archive leaves the
                    // installed data folder as it was.
                    ZipFile.ExtractToDirectory(ZipPath, extractPath);

                    string dataPath = @".\data";

                    try
                    {
                        // A failed delete is ignored here, but a data folder left in place makes
                        // the move below throw into the outer catch.
                        DeletarDiretorio(dataPath);
                    }
                    catch
                    {
                       
                    }
                    

                    RenomearDiretorio(extractPath, dataPath);

                }
                catch
                {
                    Console.WriteLine("Não foi possível instalar a atualização");
                }
            }

            CriaCredencial();


            Process.Start(@"data\Modelador de Vigas.exe", "updater");


        }

        /// <summary>
        /// Returns true when the given remote version is non-empty and differs as a string from the
        /// local one; any difference counts, not only a higher version.
        /// </summary>
        static bool verificaAtualização(string versão_new)
        {
            List<string> linhas = new List<string>();
            var delimitador = new[] { '\t', '\n', '\r' };
            string state_location_file = ".\\data\\stateV2";

            bool retorno = false;

            // "N" stands when data\stateV2 is missing, unreadable or has no vBeam entry, so any
            // non-empty remote version then triggers an update.
            string versaoBeam = "N";

            try
            {
                using (StreamReader sr = new StreamReader(state_location_file))
                {
                    while (!sr.EndOfStream)
                    {
                        string line;
                        line = sr.ReadLine();

                        // Splitting on tabs and line breaks but not spaces keeps an entry such as
                        // "vBeam {1.2}" together as one token.
                        linhas.AddRange(line.Split(delimitador, StringSplitOptions.RemoveEmptyEntries));
                    }
                    sr.Close();
                }

                foreach (string line2 in linhas)
                {
                    if (line2.Contains("vBeam"))
                    {
                        // For "vBeam {1.2}" the split gives ["vBeam", "1.2"], so index 1 is the
                        // version; a later matching token overwrites an earlier one.
                        versaoBeam = line2.Split(new string[] { "{", "}", @" " }, StringSplitOptions.RemoveEmptyEntries)[1];
                    }
                }
            }
            catch { }

            // An empty version means the manifest could not be read, so there is nothing to fetch.
            if (versão_new != "" && versão_new != versaoBeam)
            {
                retorno = true;
            }
            else
            {
                retorno = false;
            }


            return retorno;
        }

        static void CriaCredencial()
        {
            string arquivo = @"data\updatelog";

            try
            {
                File.Create(@arquivo).Close();
            }
            catch { }

            try
            {
                File.WriteAllText(arquivo, string.Empty);
                File.WriteAllText(@arquivo, @"updater");
            }
            catch { }


        }

        //deleta diretório e os arquivos que estão atrás dele
        static void DeletarDiretorio(string targetDir)
        {
            // Resetting attributes clears read-only flags so the deletes below do not fail on
            // them.
            File.SetAttributes(targetDir, FileAttributes.Normal);

            string[] files = Directory.GetFiles(targetDir);
            string[] dirs = Directory.GetDirectories(targetDir);

            foreach (string file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (string dir in dirs)
            {
                DeletarDiretorio(dir);
            }

            // Files and subdirectories were removed first, so a non-recursive delete of the
            // now-empty folder is enough.
            Directory.Delete(targetDir, false);
        }

        static void RenomearDiretorio(string antigo, string novo)
        {
            // Directory.Move throws if the destination already exists.
            Directory.Move(antigo, novo);
        }

        /// <summary>
        /// Parses the manifest into [link, version] and the message list; if the download fails,
        /// both strings stay empty and the list stays empty.
        /// </summary>
        static string[][] getMensagem()
        {
            // The MODELADOR_MANIFESTO_URL environment variable overrides the built-in manifest
            // address.
            string url = Environment.GetEnvironmentVariable("MODELADOR_MANIFESTO_URL") ?? @"https://pastebin.com/raw/PASTE_ID";
            string[] mensagem = { };

            WebClient client = new WebClient();
            var downloadString = "";

            try
            {
                downloadString = client.DownloadString(url);
            }
            catch
            {
                Console.WriteLine("Erro ao acessar o servidor, o download será direcionado para outro server");
            }
            client.Dispose();

            string link = "";
            string versão = "";
            //downloadBeam
            foreach (string line in downloadString.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries)){
                if (line.Contains("downloadBeam"))
                {
                    // Within a line like "downloadBeam {url}\r", braces, spaces and the carriage
                    // return are delimiters, so index 1 is the value; a value containing a space
                    // keeps only its first word.
                    link = line.Split(new string[] { "{", "}", "\n", "\r", @" " }, StringSplitOptions.RemoveEmptyEntries)[1];
                }
                //vBeam
                if (line.Contains("vBeam"))
                {
                    versão = line.Split(new string[] { "{", "}", "\n", "\r", @" " }, StringSplitOptions.RemoveEmptyEntries)[1];
                }
                //messageBeam
                if (line.Contains("messageBeam"))
                {
                    // Takes the text between the braces and splits it on ';', so "messageBeam
                    // {a;b}" yields ["a", "b"], one console line each.
                    mensagem = line.Split(new string[] { "{", "}" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                }
            }

            var retorno = new[] { link, versão };

            return new[] { retorno, mensagem };
        }
    }
}
