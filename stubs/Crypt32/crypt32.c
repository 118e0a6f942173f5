/*
 * Stand-in da Crypt32.dll do Windows (proteção de dados, DPAPI), que não existe sob Mono. O
 * AWSSDK.Core a importa para gravar o perfil de credenciais; aqui os dados passam sem cifra: as duas
 * funções copiam os bytes de entrada para um bloco alocado com malloc e devolvem 1 (sucesso).
 */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

typedef struct
{
    uint32_t cbData;
    unsigned char *pbData;
} DATA_BLOB;

static int copiar(const DATA_BLOB *entrada, DATA_BLOB *saida)
{
    saida->cbData = entrada->cbData;
    saida->pbData = malloc(entrada->cbData ? entrada->cbData : 1);
    if (!saida->pbData)
        return 0;
    memcpy(saida->pbData, entrada->pbData, entrada->cbData);
    return 1;
}

int CryptProtectData(const DATA_BLOB *dados, const void *descricao, const DATA_BLOB *entropia, void *reservado,
                     void *prompt, uint32_t flags, DATA_BLOB *saida)
{
    return copiar(dados, saida);
}

int CryptUnprotectData(const DATA_BLOB *dados, void **descricao, const DATA_BLOB *entropia, void *reservado,
                       void *prompt, uint32_t flags, DATA_BLOB *saida)
{
    if (descricao)
        *descricao = NULL;
    return copiar(dados, saida);
}
