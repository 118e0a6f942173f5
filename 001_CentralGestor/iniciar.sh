#!/bin/bash
# Inicia a Central Gestor: sobe MariaDB e moto_server (S3), aplica o esquema, garante uma empresa
# configurada (CNPJ de exemplo 11.222.333/0001-81), compila se preciso e abre o programa na tela X
# (sob xvfb-run quando não há nenhuma). Argumentos vão para o programa (ex.: /silencioso).
set -e
cd "$(dirname "$0")"
source ../stubs/Gestor/servicos.sh
mysql gestor -e "INSERT INTO Configuracao (CNPJ_CPF) SELECT '11.222.333/0001-81' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Configuracao)"
[ -f bin/Debug/net48/CentralGestor.exe ] || dotnet build CentralGestor.csproj
cd bin/Debug/net48
if [ -n "$DISPLAY" ]; then
  exec mono CentralGestor.exe "$@"
else
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono CentralGestor.exe "$@"
fi
