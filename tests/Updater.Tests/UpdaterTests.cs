using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Updater.Tests;

// Runs the built Updater.exe under mono in a temporary folder against an HttpListener on
// 127.0.0.1 that serves a manifest and an update.zip made here.
public sealed class UpdaterTests : IDisposable
{
    /// <summary>
    /// Each test gets its own temporary folder, removed in Dispose.
    /// </summary>
    private readonly string pasta = Directory.CreateTempSubdirectory("updater-").FullName;
    /// <summary>
    /// Filled by the server task and read by the assertions after RodaUpdater returns; writes are
    /// under a lock on the list.
    /// </summary>
    private readonly List<string> pedidos = new();

    [Fact]
    public void Baixa_desempacota_em_data_escreve_credencial_e_inicia_o_programa()
    {
        InstalaVersao("1.0");
        File.WriteAllText(Path.Combine(pasta, "data", "antigo.txt"), "da versão 1.0");

        string saida = RodaUpdater("2.0");

        Assert.Contains("Atualizando para versão 2.0", saida);
        Assert.Contains("Correção A", saida);
        Assert.Contains("baixando...", saida);
        Assert.Contains("/update.zip", pedidos);
        Assert.Equal("vBeam {2.0}", File.ReadAllText(Path.Combine(pasta, "data", "stateV2")).Trim());
        // A file that only the old data held must be gone, so data is replaced, not merged.
        Assert.False(File.Exists(Path.Combine(pasta, "data", "antigo.txt")));
        Assert.False(Directory.Exists(Path.Combine(pasta, "tempupdate")));
        Assert.Equal("updater", File.ReadAllText(Path.Combine(pasta, "data", "updatelog")));
        Assert.Contains("iniciado com: updater", saida);
    }

    [Fact]
    public void Versao_instalada_igual_a_oferecida_nao_baixa_nada()
    {
        InstalaVersao("2.0");
        File.WriteAllText(Path.Combine(pasta, "data", "antigo.txt"), "da versão 2.0");

        string saida = RodaUpdater("2.0");

        Assert.Contains("Última versão 2.0 instalada", saida);
        Assert.DoesNotContain("baixando...", saida);
        // With equal versions no zip is fetched, and data keeps its old files.
        Assert.DoesNotContain("/update.zip", pedidos);
        Assert.False(File.Exists(Path.Combine(pasta, "update.zip")));
        Assert.Equal("vBeam {2.0}", File.ReadAllText(Path.Combine(pasta, "data", "stateV2")).Trim());
        Assert.True(File.Exists(Path.Combine(pasta, "data", "antigo.txt")));
    }

    private void InstalaVersao(string versao)
    {
        Directory.CreateDirectory(Path.Combine(pasta, "data"));
        File.WriteAllText(Path.Combine(pasta, "data", "stateV2"), "vBeam {" + versao + "}\n");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Modelador de Vigas.exe"), Path.Combine(pasta, "data", "Modelador de Vigas.exe"));
    }

    private string RodaUpdater(string versaoOferecida)
    {
        int porta = PortaLivre();
        string prefixo = "http://127.0.0.1:" + porta + "/";
        // Lines of the form key {value}; the messages are separated by ';', and the first one is
        // expected in the output.
        byte[] manifesto = Encoding.UTF8.GetBytes(
            "downloadBeam {" + prefixo + "update.zip}\nvBeam {" + versaoOferecida + "}\nmessageBeam {Correção A;Correção B}\n");
        byte[] zip = FazZip(versaoOferecida);

        using var servidor = new HttpListener();
        servidor.Prefixes.Add(prefixo);
        servidor.Start();
        var atendimento = Task.Run(() =>
        {
            while (servidor.IsListening)
            {
                HttpListenerContext contexto;
                // GetContext throws once the listener is stopped or disposed, which ends the loop
                // and the task.
                try { contexto = servidor.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                string caminho = contexto.Request.Url!.AbsolutePath;
                lock (pedidos) pedidos.Add(caminho);
                // Any path other than the two known ones gets an empty body and so a 404.
                byte[] corpo = caminho == "/manifest" ? manifesto : caminho == "/update.zip" ? zip : Array.Empty<byte>();
                contexto.Response.StatusCode = corpo.Length > 0 ? 200 : 404;
                contexto.Response.OutputStream.Write(corpo);
                contexto.Response.Close();
            }
        });

        File.Copy(Path.Combine(AppContext.BaseDirectory, "Updater.exe"), Path.Combine(pasta, "Updater.exe"));
        var inicio = new ProcessStartInfo("mono", "Updater.exe")
        {
            WorkingDirectory = pasta,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        // Lets mono resolve the Updater's Windows-style paths, such as data\..., on Linux.
        inicio.Environment["MONO_IOMAP"] = "all";
        // Points the Updater at this server's manifest instead of another address.
        inicio.Environment["MODELADOR_MANIFESTO_URL"] = prefixo + "manifest";
        using var processo = Process.Start(inicio)!;
        // ReadToEnd also waits for the program the Updater starts, which shares this output.
        var leitura = processo.StandardOutput.ReadToEndAsync();
        Assert.True(processo.WaitForExit(60_000), "o Updater não terminou");
        Assert.True(leitura.Wait(30_000), "o programa iniciado não terminou");
        servidor.Stop();
        return leitura.Result;
    }

    private byte[] FazZip(string versao)
    {
        using var memoria = new MemoryStream();
        using (var zip = new ZipArchive(memoria, ZipArchiveMode.Create))
        {
            // Disposing the writer closes the entry before the next entry is created.
            using (var escrita = new StreamWriter(zip.CreateEntry("stateV2").Open()))
                escrita.Write("vBeam {" + versao + "}\n");
            zip.CreateEntryFromFile(Path.Combine(AppContext.BaseDirectory, "Modelador de Vigas.exe"), "Modelador de Vigas.exe");
        }
        // Called after the archive is disposed, so the zip's central directory is already written
        // to the stream.
        return memoria.ToArray();
    }

    private static int PortaLivre()
    {
        // Port 0 lets the OS pick a free loopback port, which is then released for HttpListener to
        // take.
        var escuta = new TcpListener(IPAddress.Loopback, 0);
        escuta.Start();
        int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
        escuta.Stop();
        return porta;
    }

    public void Dispose() => Directory.Delete(pasta, true);
}
