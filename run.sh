#!/usr/bin/env bash
# Compila e inicia o sistema: o substituto do SQL Server, o fastcgi-mono-server4 com o site e o nginx.
# Ctrl+C encerra tudo. Portas e banco: PORTA_WEB, PORTA_SQL e BANCO (o banco é mantido entre execuções).
set -euo pipefail
cd "$(dirname "$0")"
PORTA_WEB=${PORTA_WEB:-8080}
PORTA_SQL=${PORTA_SQL:-14330}
BANCO=${BANCO:-dados/db_SistemaEscola.db}
PASTA=$PWD/.run/$PORTA_WEB
RAIZ=$PWD/src/Projeto_Escola/Projeto_Escola

dotnet build "$RAIZ/Projeto_Escola.csproj" -nologo -v q
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q -o .run/SqlServer

rm -rf "$PASTA" && mkdir -p "$PASTA/tmp" "$(dirname "$BANCO")"
if [ "$PORTA_SQL" != 14330 ]; then
    # Outra porta do SQL Server: o site roda de uma cópia com o Web.config apontando para ela
    mkdir -p "$PASTA/site" && cp -r "$RAIZ"/bin "$RAIZ"/*.aspx "$RAIZ"/*.Master "$RAIZ"/Web.config "$PASTA/site/"
    sed -i "s/127.0.0.1,14330/127.0.0.1,$PORTA_SQL/g" "$PASTA/site/Web.config"
    RAIZ=$PASTA/site
fi
sed -e "s|@PASTA@|$PASTA|g" -e "s|@RAIZ@|$RAIZ|g" -e "s|@PORTA_WEB@|$PORTA_WEB|g" nginx.conf > "$PASTA/nginx.conf"

trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT INT TERM
dotnet .run/SqlServer/SqlServer.dll "$BANCO" "$PORTA_SQL" src/Projeto_Escola/db_SistemaEscola.sql &
fastcgi-mono-server4 /applications=/:"$RAIZ" /socket=unix:"$PASTA/mono.sock" > "$PASTA/mono.log" 2>&1 &
nginx -p "$PASTA" -c "$PASTA/nginx.conf" -g 'daemon off;' &
echo "Sistema Escola em http://127.0.0.1:$PORTA_WEB/Page_Login.aspx"
wait -n
