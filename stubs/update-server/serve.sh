#!/usr/bin/env bash
# Stand-in for the host that serves the Updater's version manifest and update.zip.
# Builds a folder with the manifest (in the format Updater's getMensagem parses) and
# update.zip (the new data folder: stateV2 and the stand-in "Modelador de Vigas.exe"),
# then serves it on 127.0.0.1 with python3's http.server.
# Use: bash stubs/update-server/serve.sh [version] [port]
# Point the Updater at it: MODELADOR_MANIFESTO_URL=http://127.0.0.1:PORT/manifest
set -euo pipefail
versao="${1:-2.0}"
porta="${2:-8765}"
aqui="$(cd "$(dirname "$0")" && pwd)"
www="$aqui/www"
exe="$aqui/ModeladorStandIn/bin/Release/net48/Modelador de Vigas.exe"
[ -f "$exe" ] || dotnet build -c Release "$aqui/ModeladorStandIn" >/dev/null
rm -rf "$www" && mkdir -p "$www/pacote"
printf 'vBeam {%s}\n' "$versao" > "$www/pacote/stateV2"
cp "$exe" "$www/pacote/"
(cd "$www/pacote" && python3 -m zipfile -c ../update.zip stateV2 "Modelador de Vigas.exe")
rm -rf "$www/pacote"
cat > "$www/manifest" <<MANIFESTO
downloadBeam {http://127.0.0.1:$porta/update.zip}
vBeam {$versao}
messageBeam {Versão $versao disponível;Correções no cálculo das reações}
MANIFESTO
exec python3 -m http.server "$porta" --bind 127.0.0.1 --directory "$www"
