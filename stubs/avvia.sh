#!/usr/bin/env bash
# Avvia VelsaVo con gli stand-in: compila, avvia il modem simulato su COM<porta> (predefinita 7)
# con stubs/celle_esempio.txt, poi il programma. Nel programma inserire il numero di porta.
# Uso: bash stubs/avvia.sh [porta] [file celle]
set -e
cd "$(dirname "$0")/.."
PORTA="${1:-7}"
CELLE="$(realpath "${2:-stubs/celle_esempio.txt}")"
dotnet build VelsaVo.sln -nologo -v q -clp:ErrorsOnly
source stubs/ambiente.sh
cd VelsaVo/bin/Debug/net48
mono ../../../../stubs/ModemSimulato/bin/Debug/net48/ModemSimulato.exe "$PORTA" "$CELLE" 356938035643809 "12.00.603" 1500 &
MODEM=$!
trap 'kill $MODEM 2>/dev/null' EXIT
for i in $(seq 50); do [ -e "COM$PORTA" ] && break; sleep 0.1; done
echo "Modem simulato su COM$PORTA: nel programma inserire il numero di porta $PORTA e premere Connetti."
mono VelsaVo.exe
