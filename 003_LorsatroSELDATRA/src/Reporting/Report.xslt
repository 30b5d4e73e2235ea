<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the report XML (Report.xsd) into an XHTML page: the title, the date, then one section
     per severity listing its messages and their details. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
  <xsl:output method="xml" encoding="utf-8" indent="yes" omit-xml-declaration="yes" />
  <xsl:template match="/Report">
    <html>
      <head>
        <title><xsl:value-of select="@title" /></title>
      </head>
      <body>
        <h1><xsl:value-of select="@title" /></h1>
        <p class="created"><xsl:value-of select="translate(@created, 'T', ' ')" /></p>
        <xsl:apply-templates select="Severity" />
      </body>
    </html>
  </xsl:template>
  <xsl:template match="Severity">
    <div class="{@name}">
      <h2>
        <xsl:choose>
          <xsl:when test="@name = 'Info'">Informations</xsl:when>
          <xsl:when test="@name = 'Warning'">Avertissements</xsl:when>
          <xsl:otherwise>Erreurs</xsl:otherwise>
        </xsl:choose>
      </h2>
      <ul><xsl:apply-templates select="Message" /></ul>
    </div>
  </xsl:template>
  <xsl:template match="Message">
    <li>
      <xsl:value-of select="@text" />
      <xsl:if test="Message">
        <ul><xsl:apply-templates select="Message" /></ul>
      </xsl:if>
    </li>
  </xsl:template>
</xsl:stylesheet>
