#!/bin/bash
# Stand-in do Gestor ERP: sobe o MariaDB e o moto_server (o substituto do S3) quando não estão no ar,
# aplica schema.sql aos bancos "gestor" e "gestor_testes" e cria o bucket "cybevia".
# Use com "source" para que AWS_ENDPOINT_URL_S3 fique definido no shell que chama.
AQUI="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
export S3_PORTA="${S3_PORTA:-5055}"
export AWS_ENDPOINT_URL_S3="http://127.0.0.1:$S3_PORTA"
export PATH="$PATH:$HOME/.pyenv/shims"

if ! mysqladmin ping --silent > /dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe > /tmp/mariadb.log 2>&1 &)
  for i in $(seq 60); do mysqladmin ping --silent > /dev/null 2>&1 && break; sleep 1; done
fi
for banco in gestor gestor_testes; do
  mysql -e "CREATE DATABASE IF NOT EXISTS $banco" && mysql "$banco" < "$AQUI/schema.sql"
done
mysql -e "CREATE USER IF NOT EXISTS 'gestor'@'localhost' IDENTIFIED BY 'gestor';
  GRANT ALL ON gestor.* TO 'gestor'@'localhost'; GRANT ALL ON gestor_testes.* TO 'gestor'@'localhost';"

if ! curl -s -o /dev/null "$AWS_ENDPOINT_URL_S3"; then
  (moto_server -p "$S3_PORTA" > /tmp/moto.log 2>&1 &)
  for i in $(seq 60); do curl -s -o /dev/null "$AWS_ENDPOINT_URL_S3" && break; sleep 1; done
fi
curl -s -o /dev/null -X PUT "$AWS_ENDPOINT_URL_S3/cybevia"
