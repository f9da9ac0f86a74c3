<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="news">
		<div class="news">
			<div class="date"><xsl:value-of select="date"/></div>
			<xsl:if test="normalize-space(title) != ''">
				<h2><xsl:value-of select="title"/></h2>
			</xsl:if>
			<xsl:apply-templates select="image"/>
			<div class="text">
				<xsl:value-of select="text" disable-output-escaping="yes"/>
			</div>
		</div>
	</xsl:template>
</xsl:stylesheet>
