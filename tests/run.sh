#!/usr/bin/env bash
# Compila, inicia o sistema num banco novo e em portas próprias, roda os testes e encerra tudo.
set -euo pipefail
cd "$(dirname "$0")/.."
export PORTA_WEB=18080 PORTA_SQL=14331 BANCO=$PWD/.run/teste.db
rm -f .run/teste.db*
mkdir -p .run
./run.sh > .run/teste.log 2>&1 &
trap 'kill $! 2>/dev/null; wait' EXIT
for _ in $(seq 90); do curl -sf -o /dev/null "http://127.0.0.1:$PORTA_WEB/Page_Login.aspx" && break; sleep 2; done
SISTEMA_URL="http://127.0.0.1:$PORTA_WEB/" dotnet test tests/Projeto_Escola.Tests
