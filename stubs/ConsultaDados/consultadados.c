/*
 * Stand-in da biblioteca nativa Cybevia.ConsultaDados.dll. A original consulta servidores do
 * governo (SINTEGRA, CNPJ e CPF) que não se alcançam aqui; este stand-in faz o papel desses
 * servidores sobre um pequeno registro em arquivo texto, cujo caminho vem da variável de ambiente
 * CYBEVIA_CONSULTA_REGISTRO. Cada linha do registro é TIPO|documento|campos da resposta, e para
 * CPF: CPF|cpf|data de nascimento|nome|situação. Os captchas são um código aleatório gravado no
 * arquivo pedido (a "imagem" é esse texto); a consulta aceita apenas o último código gerado.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

#define REGISTRO_INDISPONIVEL "Registro de consultas indisponível (CYBEVIA_CONSULTA_REGISTRO)"

static char retorno[4096];
static char captchaCNPJ[16] = "";
static char captchaCPF[16] = "";

/* Mantém só os dígitos: documentos e datas são comparados sem pontuação. */
static void digitos(const char *origem, char *destino, size_t tamanho)
{
    size_t n = 0;
    for (; origem && *origem && n + 1 < tamanho; origem++)
        if (isdigit((unsigned char)*origem))
            destino[n++] = *origem;
    destino[n] = '\0';
}

static const char *erro(const char *mensagem)
{
    snprintf(retorno, sizeof retorno, "ER|%s", mensagem);
    return retorno;
}

/* Procura no registro a linha do tipo e documento; devolve o resto da linha (após o documento). */
static int buscar(const char *tipo, const char *documento, char *resto, size_t tamanho)
{
    const char *caminho = getenv("CYBEVIA_CONSULTA_REGISTRO");
    FILE *f = caminho ? fopen(caminho, "r") : NULL;
    char linha[2048], procurado[64], chave[64];
    int achou = 0;

    if (!f)
        return -1;
    digitos(documento, procurado, sizeof procurado);
    while (!achou && fgets(linha, sizeof linha, f))
    {
        linha[strcspn(linha, "\r\n")] = '\0';
        size_t t = strlen(tipo);
        if (strncmp(linha, tipo, t) != 0 || linha[t] != '|')
            continue;
        char *doc = linha + t + 1;
        char *fim = strchr(doc, '|');
        if (!fim)
            continue;
        *fim = '\0';
        digitos(doc, chave, sizeof chave);
        if (procurado[0] && strcmp(chave, procurado) == 0)
        {
            snprintf(resto, tamanho, "%s", fim + 1);
            achou = 1;
        }
    }
    fclose(f);
    return achou;
}

static const char *gerarCaptcha(const char *arquivo, char *codigo)
{
    static const char letras[] = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
    unsigned char bytes[6];
    FILE *r = fopen("/dev/urandom", "rb");
    if (!r || fread(bytes, 1, sizeof bytes, r) != sizeof bytes)
    {
        if (r) fclose(r);
        return "Não foi possível gerar o captcha";
    }
    fclose(r);

    char novo[sizeof bytes + 1];
    for (size_t i = 0; i < sizeof bytes; i++)
        novo[i] = letras[bytes[i] % (sizeof letras - 1)];
    novo[sizeof bytes] = '\0';

    FILE *f = arquivo ? fopen(arquivo, "w") : NULL;
    if (!f)
    {
        snprintf(retorno, sizeof retorno, "Não foi possível gravar o captcha em %s", arquivo ? arquivo : "");
        return retorno;
    }
    fputs(novo, f);
    fclose(f);
    strcpy(codigo, novo);
    return "OK";
}

/* A consulta aceita só o último código gerado para o seu tipo. */
static int captchaConfere(const char *esperado, const char *informado)
{
    return esperado[0] && informado && strcmp(informado, esperado) == 0;
}

static const char *consultar(const char *tipo, const char *documento, const char *naoEncontrado)
{
    char resto[2048];
    int achou = buscar(tipo, documento, resto, sizeof resto);
    if (achou < 0)
        return erro(REGISTRO_INDISPONIVEL);
    if (!achou)
        return erro(naoEncontrado);
    snprintf(retorno, sizeof retorno, "OK|%s", resto);
    return retorno;
}

const char *ConsultarSintegra(const char *cnpj, const char *uf)
{
    (void)uf;
    return consultar("SINTEGRA", cnpj, "Contribuinte não encontrado no SINTEGRA");
}

const char *GerarCaptchaCNPJ(const char *arquivo)
{
    return gerarCaptcha(arquivo, captchaCNPJ);
}

const char *GerarCaptchaCPF(const char *arquivo)
{
    return gerarCaptcha(arquivo, captchaCPF);
}

const char *ConsultarCNPJ(const char *cnpj, const char *captcha)
{
    if (!captchaConfere(captchaCNPJ, captcha))
        return erro("Captcha inválido");
    return consultar("CNPJ", cnpj, "CNPJ não encontrado");
}

const char *ConsultarCPF(const char *cpf, const char *dataNascimento, const char *captcha)
{
    char resto[2048], data[16], informada[16];
    if (!captchaConfere(captchaCPF, captcha))
        return erro("Captcha inválido");
    int achou = buscar("CPF", cpf, resto, sizeof resto);
    if (achou <= 0)
        return achou < 0 ? erro(REGISTRO_INDISPONIVEL) : erro("CPF não encontrado");

    char *nome = strchr(resto, '|');
    if (!nome)
        return erro("Registro de CPF incompleto");
    *nome++ = '\0';
    digitos(resto, data, sizeof data);
    digitos(dataNascimento, informada, sizeof informada);
    if (strcmp(data, informada) != 0)
        return erro("Data de nascimento divergente da base do CPF");
    snprintf(retorno, sizeof retorno, "OK|%s", nome);
    return retorno;
}
