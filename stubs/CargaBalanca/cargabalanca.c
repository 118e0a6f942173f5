/*
 * Stand-in da biblioteca nativa Cybevia.CargaBalanca.dll (a original não está disponível e as
 * balanças para as quais ela gera arquivos são dispositivos). Aceita os mesmos comandos e grava
 * os itens num arquivo texto simples, um item por linha; não imita o formato de nenhum fabricante.
 * Cada função devolve "OK" ou um texto de erro.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static const char *modelos[] = { "modFilizola", "modToledo", "modToledoMGV5", "modUrano", "modUranoS", NULL };
static const char *tipos[] = { "tpvPeso", "tpvUnidade", "tpvEAN13", NULL };

static char modelo[64] = "";
static char **itens = NULL;
static int qtdItens = 0;
static char retorno[1024];

static int contem(const char **lista, const char *valor)
{
    for (; *lista; lista++)
        if (valor && strcmp(*lista, valor) == 0)
            return 1;
    return 0;
}

static const char *erro(const char *msg, const char *valor)
{
    snprintf(retorno, sizeof retorno, "%s: %s", msg, valor ? valor : "");
    return retorno;
}

const char *Inicializar(const char *AModelo)
{
    if (!contem(modelos, AModelo))
        return erro("Modelo de balança inválido", AModelo);
    snprintf(modelo, sizeof modelo, "%s", AModelo);
    return "OK";
}

const char *LimparItems(void)
{
    for (int i = 0; i < qtdItens; i++)
        free(itens[i]);
    free(itens);
    itens = NULL;
    qtdItens = 0;
    return "OK";
}

const char *AdicionarItem(const char *modeloEtiqueta, const char *tipo, const char *codigo, const char *descricao,
                          const char *validade, const char *teclado, const char *tecla, const char *setorCodigo,
                          const char *setorDescricao, double valorVenda)
{
    if (modelo[0] == '\0')
        return "Biblioteca não inicializada: chame Inicializar antes de AdicionarItem";
    if (!contem(tipos, tipo))
        return erro("Tipo de venda inválido", tipo);

    const char *campos[] = { modeloEtiqueta, tipo, codigo, descricao, validade, teclado, tecla, setorCodigo, setorDescricao };
    size_t tamanho = 64;
    for (int i = 0; i < 9; i++)
        tamanho += (campos[i] ? strlen(campos[i]) : 0) + 1;

    char *linha = malloc(tamanho);
    linha[0] = '\0';
    for (int i = 0; i < 9; i++)
    {
        strcat(linha, campos[i] ? campos[i] : "");
        strcat(linha, "|");
    }
    snprintf(linha + strlen(linha), 64, "%.3f", valorVenda);

    itens = realloc(itens, sizeof(char *) * (qtdItens + 1));
    itens[qtdItens++] = linha;
    return "OK";
}

const char *GerarArquivos(const char *ADiretorio)
{
    struct stat st;
    if (modelo[0] == '\0')
        return "Biblioteca não inicializada: chame Inicializar antes de GerarArquivos";
    if (!ADiretorio || stat(ADiretorio, &st) != 0 || !S_ISDIR(st.st_mode))
        return erro("Diretório não encontrado", ADiretorio);

    char caminho[4096];
    snprintf(caminho, sizeof caminho, "%s/%s.txt", ADiretorio, modelo);
    FILE *f = fopen(caminho, "w");
    if (!f)
        return erro("Não foi possível criar o arquivo", caminho);
    for (int i = 0; i < qtdItens; i++)
        fprintf(f, "%s\n", itens[i]);
    fclose(f);
    return "OK";
}
